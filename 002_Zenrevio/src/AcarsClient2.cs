/*
 * Keeps the client's connection state, message list and XML profile lookups, and runs its polling
 * on a background thread. The constructor publishes the object through the static instance field,
 * reads the profile name from the given client's ApiKey, picks the aircraft's HILO chime and
 * registers property metadata. Only then does it start a background thread named "ACARS" that runs
 * PollLoop. FindElements reads element lists from the profile whose key matches that stored name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using AlteLin;

#pragma warning disable IDE0037 // Use inferred member name

partial class AcarsClient2
{
    #region Variables

    bool isConnected;
    bool isPaused;

    string statusText;

    string currentMessage;

    /// <summary>
    /// The constructor sets this, so it points to the most recently built client and each new one
    /// replaces it.
    /// </summary>
    public static AcarsClient2 instance;

    string pendingText;
    string profileName;

    bool hasNewMessage;
    System.Net.Sockets.TcpClient tcpClient;
    StreamReader reader;
    System.IO.StreamWriter writer;

    AudioElement chime;

    string station;

    Dictionary<String, XElement> templates = new Dictionary<String, XElement>();
    Dictionary<String, XElement> profiles = new Dictionary<String, XElement>();
    List<AcarsMessage> messages = new List<AcarsMessage>();

    Queue<string> outgoing = new Queue<string>();
    PageCache commError = new PageCache("ACARS COMM ERROR", true);

    public enum ReportType
    {
        Rte,
    }

    Font printFont = new Font("Courier new", 10);
    /// <summary>
    /// Starts at DateTime.MinValue, meaning no poll has been recorded yet.
    /// </summary>
    DateTime lastPoll = DateTime.MinValue;

    [PropertyMeta("acars.profile", "Name of the acars profile in use")]
    public string Profile
    {
        get
        {
            return AircraftOptions.FeatureFlags.Diagnostics.ApiKey;
        }
    }

    List<PageCache> pages = new List<PageCache>();
    Dictionary<string, PageCache> pagesByName = new Dictionary<string, PageCache>();
    List<string> lines = new List<string>();
    Dictionary<string, string> settings = new Dictionary<string, string>();

    public bool IsConnected
    {
        get => isConnected;
        set => isConnected = value;
    }

    public bool IsPaused
    {
        get => isPaused;
        set => isPaused = value;
    }

    public string StatusText
    {
        get => statusText;
        set => statusText = value;
    }

    public string CurrentMessage 
    {
        get => currentMessage;
        set => currentMessage = value;
    }

    string ServerHost 
    { 
        get => AircraftOptions.FeatureFlags.Diagnostics.ServerHost;
    }

    #endregion Variables

    internal int MessageCount()
    {
        return messages.Count;
    }

    public AcarsClient2(AcarsClient acarsClient, Aircraft aircraft)
    {
        instance = this;

        CurrentMessage = null;
        IsConnected = false;
        StatusText = null;

        // The thread is created here but started only at the end of the constructor, so PollLoop
        // sees profileName and chime already set.
        var thread = new Thread(new ThreadStart(PollLoop));

        profileName = acarsClient.ApiKey;
        chime = aircraft.WarningState.SoundsByChime[AuralWarningManager.ChimeType.HILO];

        PropertyMetaAttribute.Register(null, this);

        thread.Name = "ACARS";
        // As a background thread it does not keep the process alive once foreground threads end.
        thread.IsBackground = true;
        thread.Start();
    }

    Dictionary<String, String[]> labels = new Dictionary<String, String[]>();

    private IEnumerable<XElement> FindElements(string elementType)
    {
        // A null or unloaded profile name yields an empty sequence rather than throwing
        // KeyNotFoundException.
        if (profileName == null || !profiles.ContainsKey(profileName))
        {
            yield break;
        }

        // XElement.Elements returns only direct children with this name, in document order.
        foreach (var element in profiles[profileName].Elements(elementType))
        {
            yield return element;
        }
    }

    internal delegate void XmlCallback(string xml);
}
