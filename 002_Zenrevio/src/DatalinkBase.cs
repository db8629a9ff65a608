/*
 * Holds the shared state of a datalink connection: callbacks for outside listeners, the message
 * log, XML document sections, the outgoing queue, and a TCP client with its reader and writer.
 * Subclasses supply field parsing, request formatting and raw sending through the abstract
 * members. The constructor stores its dependencies, registers three message handlers and publishes
 * itself as Instance. It then starts a background thread running RunReceiveLoop as its last step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;

internal abstract partial class DatalinkBase
{
    internal Action ConnectedCallback;
    internal Action DisconnectedCallback;
    internal Action<int, Dictionary<string, string>> MessageReceivedCallback;
    internal Action<string> StatusCallback;
    internal Action<string, string, RequestKind> RequestCallback;
    internal Action ChangedCallback;

    public abstract string ParseField(string p0);
    public abstract string FormatRequest(string p0, string p1, string p2);
    public abstract void SendRaw(string p0);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetMessageCount()
    {
        // Counts entries in messageLog, not in the Messages list.
        return messageLog.Count;
    }
    private AcarsReport report = new AcarsReport();
    /// <summary>
    /// Filled by the constructor in a fixed order: AOC, then CPDLC, then a text channel labelled
    /// "ACARS".
    /// </summary>
    private readonly List<IMessageHandler> handlers = new List<IMessageHandler>();
    private Dictionary<string, XElement> documents = new Dictionary<string, XElement>();
    private Dictionary<string, XElement> sections = new Dictionary<string, XElement>();
    private List<DataLinkMessage> messageLog = new List<DataLinkMessage>();
    private Queue<string> outgoing = new Queue<string>();
    private Font printFont = new Font("Courier new", 10);
    internal List<object> Messages = new List<object>();
    internal Dictionary<string, object> Parameters = new Dictionary<string, object>();
    private List<string> printLines = new List<string>();
    private Dictionary<string, string> values = new Dictionary<string, string>();
    internal Dictionary<string, string[]> fieldValues = new Dictionary<string, string[]>();
    public PanelLayout State
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return panelLayout; }
    }
    private readonly PanelLayout panelLayout;
    public string Identifier
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return identifier; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { identifier = value; }
    }
    private ITextCipher cipher;
    private readonly AircraftController aircraft;
    private readonly DiagnosticLog diagnosticLog;
    /// <summary>
    /// Each new instance overwrites this, so it refers to the most recently constructed datalink.
    /// </summary>
    public static DatalinkBase Instance;
    private ConnectionState connectionState;
    internal AudioElement protocol;
    private string identifier;
    private string pendingText;
    private bool active;
    private TcpClient client;
    private StreamReader reader;
    private StreamWriter writer;
    public bool IsInProgress
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return connectionState == ConnectionState.ComInProg; }
    }
    private string statusText;
    internal DatalinkBase(AircraftController aircraft, DiagnosticLog diagnosticLog)
    {
        panelLayout = new PanelLayout();
        this.aircraft = aircraft;
        this.diagnosticLog = diagnosticLog;
        handlers.Add(new AocChannel());
        handlers.Add(new CpdlcChannel());
        handlers.Add(new TextChannel("ACARS"));
        Instance = this;

        PropertyMetaAttribute.Register(null, this);
        // IsBackground keeps this thread from holding the process open when the foreground threads
        // end.
        new Thread(RunReceiveLoop) { Name = "Datalink", IsBackground = true }.Start();
    }
    /// <summary>
    /// Yields lazily the child elements named elementName of the section keyed by
    /// State.SecondaryLabel. If SecondaryLabel is "A" and no section "A" exists, the sequence is
    /// simply empty.
    /// </summary>
    private IEnumerable<XElement> SelectElements(string elementName)
    {
        // The null test must come first because Dictionary.ContainsKey throws on a null key.
        if (State.SecondaryLabel == null || !sections.ContainsKey(State.SecondaryLabel))
        {
            yield break;
        }
        foreach (XElement element in sections[State.SecondaryLabel].Elements(elementName))
        {
            yield return element;
        }
    }
}
