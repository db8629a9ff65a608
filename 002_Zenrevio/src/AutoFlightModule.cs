using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class AutoFlightModule : Element
{
    internal AutopilotPanel Coordinator;
    internal Aircraft Context;
    internal FlightControlComputer[] Channels;
    internal AircraftBase State;
    public ObdeTro.SpeedbrakeController Speedbrake = new ObdeTro.SpeedbrakeController();
    public System.Windows.Forms.TreeNode RootNode;
    private System.Windows.Forms.TreeNode _statusNode = new System.Windows.Forms.TreeNode();
    private System.Windows.Forms.TreeNode _hardwareNode = new System.Windows.Forms.TreeNode("Hardware");
    public static McpSettings Config;
    private RemoteClient _remoteClient;
    private AutopilotController _autopilot;
    private bool _enabled;
    private System.Collections.Generic.List<ISwitchable> _switchables = new System.Collections.Generic.List<ISwitchable>();
    private System.Windows.Forms.Form _form;
    private System.DateTime _lastUpdate = System.DateTime.Now;
    internal static AutoFlightModule.LogHandler LogSink;
    private WindowMessageBridge _messageBridge;
    private SerialDevice _serialDevice;
    public bool HasState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.State != null;
        }
    }
    internal AutoFlightModule(Aircraft aircraft) : base("AutoFlight")
    {
        Context = aircraft;
        // Two channels are built from the same aircraft and differ only by the boolean flag, which
        // is true for index 0 and false for index 1.
        Channels = new FlightControlComputer[] { new FlightControlComputer(true, aircraft), new FlightControlComputer(false, aircraft) };
        // The partner links are set in both directions, so each channel refers to the other.
        Channels[0].SetPartner(Channels[1]);
        Channels[1].SetPartner(Channels[0]);
        // The two indicators are created with the same input, Inputs[3], and no reference to them
        // is kept here.
        new TrimIndicator(aircraft, aircraft.ActiveMode.Inputs[3]);
        new MachTrimIndicator(aircraft, aircraft.ActiveMode.Inputs[3]);

        // When the feature is off, construction stops here, so Config, Coordinator, RootNode and
        // the private controller fields stay unset.
        if (!AircraftOptions.FeatureFlags.McpOptions.Enabled)
        {
            return;
        }
        // Config is static, so each enabled construction overwrites the value seen by every
        // instance.
        Config = AircraftOptions.FeatureFlags.McpOptions.Settings;
        _remoteClient = new RemoteClient(AircraftOptions.FeatureFlags.McpOptions.Settings);
        // Both the client's StateChanged event and the autopilot's Disengaged event are routed to
        // the same OnStateChanged handler.
        _remoteClient.StateChanged += new RemoteClient.StateChangedHandler(OnStateChanged);
        _autopilot = new AutopilotController(AircraftOptions.FeatureFlags.McpOptions.Settings);
        _autopilot.Disengaged += new AutopilotController.DisengagedHandler(OnStateChanged);
        Coordinator = new AutopilotPanel(aircraft, _remoteClient, _autopilot);
        // Configure and UpdateState are called only after Coordinator exists, because both receive
        // it.
        _remoteClient.Configure(Coordinator);
        _autopilot.UpdateState(Coordinator);
        Register();
        LoadSettings();
        // The status and hardware nodes become the two children of the root, and BuildTree runs
        // after the root exists.
        RootNode = new System.Windows.Forms.TreeNode("SolriRia", new System.Windows.Forms.TreeNode[] { _statusNode, _hardwareNode });
        BuildTree();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleReset()
    {
        this.Reset();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleStateChanged()
    {
        this.OnStateChanged();
    }
    internal delegate void LogHandler(string line);
}
