using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.IO;

partial class DeviceSession
{
    private _Z7s324KBfacV5niXIp5vqOnd6lr currentData;
    private int activeChannel;
    private bool verbose;
    private bool sendOnUpdate;
    private bool streaming;
    private bool autoMode;
    private Dictionary<string, object> filtered;
    private Dictionary<string, object> received;
    private DateTime lastUpdate;
    private ControlLever lever;
    private TextWriter log;
    internal StartedHandler OnStarted;
    internal LevelChangedHandler OnLevelChanged;
    private DeviceState state;
    private AircraftBase.ControlAxis axis;
    private int pollInterval;
    private float gain;
    private int? lastLevel;

    #region KeyValue Handling

    internal bool Verbose
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return verbose; }
        set
        {
            // Apply runs only on a real change; assigning the same value again sends nothing.
            if (value != verbose)
            {
                verbose = value;
                Apply();
            }
        }
    }

    internal bool AutoMode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return autoMode; }
        set
        {
            if (value != autoMode)
            {
                autoMode = value;
                Apply();
            }
        }
    }

    /// <summary>
    /// File.CreateText truncates an existing file; a second call replaces the writer without
    /// closing the first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OpenLog(string aa) => log = File.CreateText(aa);

    internal bool IsAutoPilot
    {
        // Read from the latest received data, so the flag lags until the next update arrives.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return currentData.bits.PbAutoPilot; }
    }

    public int PollInterval
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return pollInterval; }
        set
        {
            if (value != pollInterval)
            {
                pollInterval = value;
                Apply();
            }
        }
    }

    internal float Gain
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return gain; }
        set
        {
            // Exact float comparison: any differing value, however small, triggers Apply.
            if (value != gain)
            {
                gain = value;
                Apply();
            }
        }
    }

    enum DeviceState
    {
        Offline = 0,
        Online,
        Ready,
        Initializing,
        Config,
        Fault,
    };

    internal delegate void StartedHandler();
    internal delegate void LevelChangedHandler(int value);

    #endregion

    #region Connectivity

    /// <summary>
    /// IPAddress.None until a target is set.
    /// </summary>
    private IPAddress address = IPAddress.None;
    private TcpClient client;
    private BinaryReader reader;
    private BinaryWriter writer;

    private readonly Thread receiveThread;

    /// <summary>
    /// Creating a session always starts the receive thread, so constructing one has a running side
    /// effect and cannot be deferred.
    /// </summary>
    internal DeviceSession(ControlLever aa, AircraftBase.ControlAxis ab)
    {
        lever = aa;
        axis = ab;
        receiveThread = new Thread(ReceiveLoop);
        // Background thread, so an open session never keeps the process alive on exit.
        receiveThread.IsBackground = true;
        receiveThread.Start();
    }

    #endregion

    #region Switches

    /// <summary>
    /// DateTime.MinValue marks that nothing has been sent or received yet.
    /// </summary>
    private DateTime lastSend = DateTime.MinValue;
    private readonly Queue<byte> outgoing = new Queue<byte>();
    private Dictionary<string, DateTime> lastSeen = new Dictionary<string, DateTime>();
    private DateTime lastReceive = DateTime.MinValue;

    #endregion

    #region Backend

    /// <summary>
    /// Sends whatever CurrentFrame holds at call time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SendFrame() => SendFrame(CurrentFrame);

    #endregion
}
