/*
 * Connects an aircraft, a remote control client and an autopilot controller to an MCP-style panel
 * model. Static tables translate remote control enums into autopilot modes, EFIS control ids and
 * display ids, and one table maps modes back to indicator enums. The constructor builds the
 * navigation, altitude, speed, panel and tracker helpers, giving each this instance, and then
 * subscribes to the panel's key, display value and display inhibit events so that panel changes
 * call back into this class. The public lowercase methods either store a value pushed from outside
 * in a field or forward a single call to the panel, the speed helper or the aircraft.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObdeTro;
using AlteLin;

internal partial class AutopilotPanel : IMCPCallback, IRemotecontrolCallback {
    public delegate void ModeChangedHandler();

    /// <summary>
    /// Public, static and writable, so one value is shared by every instance and any code may
    /// change it; it starts at 50000.
    /// </summary>
    public static int CeilingAltitude = 50000;
    Dictionary<CockpitSetupItemsEnum, int> cockpitSetupItems;
    /// <summary>
    /// Null until pushConfig assigns it, so a read before then gets null.
    /// </summary>
    internal Dictionary<CockpitSetupItemsEnum, int> CockpitSetupItems {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return cockpitSetupItems;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]set {
            cockpitSetupItems = value;
        }
    }


    private ModeChangedHandler modeChanged;

    internal NavigationTracker navigationTracker;
    internal McpPanel McpSwitches;
    internal RemoteClient FlightControls;
    internal AutopilotController AircraftState;
    internal NavigationController Yoke;
    internal TargetSpeedSource Trim;
    internal IANData IanData;
    private double lastValueA;
    private double lastValueB;
    private AltitudeAcquireMode altitudeAcquireMode;
    internal bool ApEngaged;
    internal VNAVOP VnavOp;
    internal int GaSpeed;
    internal int SelectedHeading;
    internal bool ThrottleEnabled = true;

    internal bool FlightDirectorOn = true;
    /// <summary>
    /// DateTime.MinValue marks that no update time has been recorded yet; any real timestamp
    /// compares later than it.
    /// </summary>
    internal DateTime lastUpdate = DateTime.MinValue;
    /// <summary>
    /// Starts true on each new instance.
    /// </summary>
    internal bool firstUpdate = true;
    private bool stateFlag1;
    private DateTime? stateTime;
    private bool stateFlag2;
    private bool stateFlag3;
    /// <summary>
    /// Fixed at two entries, so valid indexes are 0 and 1.
    /// </summary>
    internal short[] WheelLoadValues = new short[2];
    /// <summary>
    /// The float literal 100f widens to exactly 100.0 as a double.
    /// </summary>
    internal double TrimLimit = 100f;
    /// <summary>
    /// Fixed at four entries, all false at first; valid indexes are 0 through 3.
    /// </summary>
    internal bool[] ThrottleFlags = new bool[4];
    internal Aircraft Aircraft;
    internal double FdPitch;
    internal double FdRoll;
    internal double YokePitch;
    internal double YokeRoll;

    private LNAVLeg activeLeg;
    internal LNAVLeg ActiveLeg {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return activeLeg;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]set {
            activeLeg = value;
        }
    }

    private LNAVLeg nextLeg;
    internal LNAVLeg NextLeg {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return nextLeg;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]set {
            nextLeg = value;
        }
    }


    /// <summary>
    /// Nullable, so null stands apart from a stored 0.0; both yoke inputs start as null.
    /// </summary>
    public double? YokePitchInput;
    public double? YokeRollInput;
    static readonly double[] polynomialCoefficients = new double[] {
        15.38578682,
        -0.1393190913,
        0.0004409430721,
        -4.678594122e-07,
    };


    private double? cachedValue;
    private bool flagA;
    private bool flagB;
    private bool flagC;
    private bool flagD;
    private double? previousInputA;
    private double? previousInputB;
    /// <summary>
    /// The six tables below run from a remote control enum to a panel value; modeIndicators runs
    /// the other way. All seven are static, shared by every instance and filled once by the static
    /// constructor.
    /// </summary>
    static readonly Dictionary<RemoteControlEnum, McpPanel.AutopilotMode> throttleSwitchModes = new Dictionary<RemoteControlEnum, McpPanel.AutopilotMode>();
    static readonly Dictionary<RemoteControlEnum, McpPanel.AutopilotMode> mcpSwitchModes = new Dictionary<RemoteControlEnum, McpPanel.AutopilotMode>();
    static readonly Dictionary<RemoteControlEnum, McpPanel.AutopilotMode> mcpToggleModes = new Dictionary<RemoteControlEnum, McpPanel.AutopilotMode>();
    static readonly Dictionary<RemoteControlEnum, McpPanel.ControlId> efis1Controls = new Dictionary<RemoteControlEnum, McpPanel.ControlId>();
    static readonly Dictionary<RemoteControlEnum, McpPanel.ControlId> efis2Controls = new Dictionary<RemoteControlEnum, McpPanel.ControlId>();
    static readonly Dictionary<RemoteControlEnum, McpPanel.DisplayId> mcpDisplays = new Dictionary<RemoteControlEnum, McpPanel.DisplayId>();
    static readonly Dictionary<McpPanel.AutopilotMode, RemoteControlEnum> modeIndicators = new Dictionary<McpPanel.AutopilotMode, RemoteControlEnum>();

    /// <summary>
    /// Runs once before the first use of the type. A key left out of a table has no entry, so an
    /// indexer lookup for it throws KeyNotFoundException while TryGetValue returns false.
    /// </summary>
    static AutopilotPanel() {
        // Seventeen modes get an indicator; TOGA, ATDISENGAGE, Co, SPEEDINTERVENTION,
        // ALTINTERVENTION, Fd1, Fd2 and DISENGAGE have none.
        modeIndicators[McpPanel.AutopilotMode.At] = RemoteControlEnum.I_MCP_AT;
        modeIndicators[McpPanel.AutopilotMode.CMD1] = RemoteControlEnum.I_MCP_CMDA;
        modeIndicators[McpPanel.AutopilotMode.CMD2] = RemoteControlEnum.I_MCP_CMDB;
        modeIndicators[McpPanel.AutopilotMode.Cws1] = RemoteControlEnum.I_MCP_CWSA;
        modeIndicators[McpPanel.AutopilotMode.Cws2] = RemoteControlEnum.I_MCP_CWSB;
        modeIndicators[McpPanel.AutopilotMode.ALTHOLD] = RemoteControlEnum.I_MCP_ALT_HOLD;
        modeIndicators[McpPanel.AutopilotMode.FccMa1] = RemoteControlEnum.I_MCP_FCCA;
        modeIndicators[McpPanel.AutopilotMode.FccMa2] = RemoteControlEnum.I_MCP_FCCB;
        modeIndicators[McpPanel.AutopilotMode.HEADINGSEL] = RemoteControlEnum.I_MCP_HDG_SEL;
        modeIndicators[McpPanel.AutopilotMode.Lnav] = RemoteControlEnum.I_MCP_LNAV;
        modeIndicators[McpPanel.AutopilotMode.LVLCHANGE] = RemoteControlEnum.I_MCP_LEVEL_CHANGE;
        modeIndicators[McpPanel.AutopilotMode.N1] = RemoteControlEnum.I_MCP_N1;
        modeIndicators[McpPanel.AutopilotMode.SPEED] = RemoteControlEnum.I_MCP_SPEED;
        modeIndicators[McpPanel.AutopilotMode.VERTICALSPEED] = RemoteControlEnum.I_MCP_VS;
        modeIndicators[McpPanel.AutopilotMode.Vnav] = RemoteControlEnum.I_MCP_VNAV;
        modeIndicators[McpPanel.AutopilotMode.VORLOC] = RemoteControlEnum.I_MCP_VORLOC;
        modeIndicators[McpPanel.AutopilotMode.APPROACH] = RemoteControlEnum.I_MCP_APP;

        // Only these two throttle quadrant switches are mapped; any other S_TQ enum has no entry
        // here.
        throttleSwitchModes[RemoteControlEnum.S_TQ_TOGA] = McpPanel.AutopilotMode.TOGA;
        throttleSwitchModes[RemoteControlEnum.S_TQ_AT_DISENGAGE] = McpPanel.AutopilotMode.ATDISENGAGE;

        mcpDisplays[RemoteControlEnum.V_MCP_ALT] = McpPanel.DisplayId.Alt;
        mcpDisplays[RemoteControlEnum.V_MCP_HEADING] = McpPanel.DisplayId.HEADING;
        mcpDisplays[RemoteControlEnum.V_MCP_SPEED] = McpPanel.DisplayId.SPEED;
        mcpDisplays[RemoteControlEnum.V_MCP_VS] = McpPanel.DisplayId.Vs;
        // V_MSP_CRS1 pairs with COURSE1 and V_MCP_CRS2 with COURSE2, so a lookup must use these
        // enum names exactly as written.
        mcpDisplays[RemoteControlEnum.V_MSP_CRS1] = McpPanel.DisplayId.COURSE1;
        mcpDisplays[RemoteControlEnum.V_MCP_CRS2] = McpPanel.DisplayId.COURSE2;

        // Seventeen MCP switches map to modes. S_MCP_AT is absent here and appears in
        // mcpToggleModes instead.
        mcpSwitchModes[RemoteControlEnum.S_MCP_N1] = McpPanel.AutopilotMode.N1;
        mcpSwitchModes[RemoteControlEnum.S_MCP_SPEED] = McpPanel.AutopilotMode.SPEED;
        mcpSwitchModes[RemoteControlEnum.S_MCP_VNAV] = McpPanel.AutopilotMode.Vnav;
        mcpSwitchModes[RemoteControlEnum.S_MCP_LVLCHANGE] = McpPanel.AutopilotMode.LVLCHANGE;
        mcpSwitchModes[RemoteControlEnum.S_MCP_HDG_SEL] = McpPanel.AutopilotMode.HEADINGSEL;
        mcpSwitchModes[RemoteControlEnum.S_MCP_LNAV] = McpPanel.AutopilotMode.Lnav;
        mcpSwitchModes[RemoteControlEnum.S_MCP_VORLOC] = McpPanel.AutopilotMode.VORLOC;
        mcpSwitchModes[RemoteControlEnum.S_MCP_APP] = McpPanel.AutopilotMode.APPROACH;
        mcpSwitchModes[RemoteControlEnum.S_MCP_ALTHOLD] = McpPanel.AutopilotMode.ALTHOLD;
        mcpSwitchModes[RemoteControlEnum.S_MCP_VS] = McpPanel.AutopilotMode.VERTICALSPEED;
        mcpSwitchModes[RemoteControlEnum.S_MCP_CMDA] = McpPanel.AutopilotMode.CMD1;
        mcpSwitchModes[RemoteControlEnum.S_MCP_CMDB] = McpPanel.AutopilotMode.CMD2;
        mcpSwitchModes[RemoteControlEnum.S_MCP_CWSA] = McpPanel.AutopilotMode.Cws1;
        mcpSwitchModes[RemoteControlEnum.S_MCP_CWSB] = McpPanel.AutopilotMode.Cws2;
        mcpSwitchModes[RemoteControlEnum.S_MCP_CO] = McpPanel.AutopilotMode.Co;
        mcpSwitchModes[RemoteControlEnum.S_MCP_SI] = McpPanel.AutopilotMode.SPEEDINTERVENTION;
        mcpSwitchModes[RemoteControlEnum.S_MCP_AI] = McpPanel.AutopilotMode.ALTINTERVENTION;

        // Four switches kept apart from mcpSwitchModes: both flight directors, autothrottle and AP
        // disengage.
        mcpToggleModes[RemoteControlEnum.S_MCP_FD1] = McpPanel.AutopilotMode.Fd1;
        mcpToggleModes[RemoteControlEnum.S_MCP_FD2] = McpPanel.AutopilotMode.Fd2;
        mcpToggleModes[RemoteControlEnum.S_MCP_AT] = McpPanel.AutopilotMode.At;
        mcpToggleModes[RemoteControlEnum.S_MCP_AP_DISENGAGE] = McpPanel.AutopilotMode.DISENGAGE;

        // Both EFIS tables map onto the same thirteen ControlId values, so a ControlId alone does
        // not say which side was pressed; that follows from which table holds the key.
        efis1Controls[RemoteControlEnum.S_EFIS1_ARPT] = McpPanel.ControlId.Airports;
        efis1Controls[RemoteControlEnum.S_EFIS1_BAROSTD] = McpPanel.ControlId.Std;
        efis1Controls[RemoteControlEnum.S_EFIS1_CTR] = McpPanel.ControlId.Zoom;
        efis1Controls[RemoteControlEnum.S_EFIS1_DATA] = McpPanel.ControlId.Data;
        efis1Controls[RemoteControlEnum.S_EFIS1_FPV] = McpPanel.ControlId.Fpv;
        efis1Controls[RemoteControlEnum.S_EFIS1_METERS] = McpPanel.ControlId.Meters;
        efis1Controls[RemoteControlEnum.S_EFIS1_MINSRESET] = McpPanel.ControlId.MinimumsReset;
        efis1Controls[RemoteControlEnum.S_EFIS1_POS] = McpPanel.ControlId.Pos;
        efis1Controls[RemoteControlEnum.S_EFIS1_STA] = McpPanel.ControlId.Stations;
        efis1Controls[RemoteControlEnum.S_EFIS1_TERR] = McpPanel.ControlId.Terrain;
        efis1Controls[RemoteControlEnum.S_EFIS1_TFC] = McpPanel.ControlId.Traffic;
        efis1Controls[RemoteControlEnum.S_EFIS1_WPT] = McpPanel.ControlId.Waypoints;
        efis1Controls[RemoteControlEnum.S_EFIS1_WXR] = McpPanel.ControlId.Wxr;

        efis2Controls[RemoteControlEnum.S_EFIS2_ARPT] = McpPanel.ControlId.Airports;
        efis2Controls[RemoteControlEnum.S_EFIS2_BAROSTD] = McpPanel.ControlId.Std;
        efis2Controls[RemoteControlEnum.S_EFIS2_CTR] = McpPanel.ControlId.Zoom;
        efis2Controls[RemoteControlEnum.S_EFIS2_DATA] = McpPanel.ControlId.Data;
        efis2Controls[RemoteControlEnum.S_EFIS2_FPV] = McpPanel.ControlId.Fpv;
        efis2Controls[RemoteControlEnum.S_EFIS2_METERS] = McpPanel.ControlId.Meters;
        efis2Controls[RemoteControlEnum.S_EFIS2_MINSRESET] = McpPanel.ControlId.MinimumsReset;
        efis2Controls[RemoteControlEnum.S_EFIS2_POS] = McpPanel.ControlId.Pos;
        efis2Controls[RemoteControlEnum.S_EFIS2_STA] = McpPanel.ControlId.Stations;
        efis2Controls[RemoteControlEnum.S_EFIS2_TERR] = McpPanel.ControlId.Terrain;
        efis2Controls[RemoteControlEnum.S_EFIS2_TFC] = McpPanel.ControlId.Traffic;
        efis2Controls[RemoteControlEnum.S_EFIS2_WPT] = McpPanel.ControlId.Waypoints;
        efis2Controls[RemoteControlEnum.S_EFIS2_WXR] = McpPanel.ControlId.Wxr;
    }

    /// <summary>
    /// The helpers are built before the event subscriptions, so an event raised while McpPanel is
    /// being constructed reaches none of these handlers. Every helper receives this instance while
    /// the constructor is still running, so a helper that reads fields of this instance during its
    /// own construction sees them in their state at that moment; navigationTracker, for example, is
    /// still null while McpPanel is built.
    /// </summary>
    internal AutopilotPanel(Aircraft az, RemoteClient ba, AutopilotController bb) {
        Aircraft = az;
        NextLeg = null;
        ActiveLeg = null;
        FlightControls = ba;
        AircraftState = bb;
        Yoke = new NavigationController(this);
        altitudeAcquireMode = new AltitudeAcquireMode(this);
        Trim = new TargetSpeedSource(this);
        McpSwitches = new McpPanel(this);
        navigationTracker = new NavigationTracker(this);
        // Two handlers are attached to the same KeyStateChanged event, and a multicast delegate
        // invokes them in the order they were added: OnKeyStateChanged first, then
        // OnModeKeyChanged.
        McpSwitches.KeyStateChanged += new McpPanel.KeyStateHandler(OnKeyStateChanged);
        McpSwitches.KeyStateChanged += new McpPanel.KeyStateHandler(OnModeKeyChanged);
        McpSwitches.DisplayValueChanged += new McpPanel.DisplayValueHandler(OnDisplayValueChanged);
        McpSwitches.DisplayInhibitChanged += new McpPanel.DisplayInhibitHandler(OnDisplayInhibitChanged);
    }

    /// <summary>
    /// Pitch is element 0 and roll is element 1 of the same Attitudes array.
    /// </summary>
    public double PitchAttitude {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return Attitudes[0];
        }
    }

    public double RollAttitude {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return Attitudes[1];
        }
    }

    /// <summary>
    /// Forwards to McpSwitches, which the constructor always assigns, so this is valid on any
    /// constructed instance.
    /// </summary>
    public int FmaMode {
        [MethodImpl(MethodImplOptions.NoInlining)]get {
            return McpSwitches.FmaMode;
        }
    }

    /// <summary>
    /// Three values: Manual, CWS and CMD, in that declared order.
    /// </summary>
    public enum SteeringMode {
        Manual,
        CWS,
        CMD,
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDisplayInhibitChanged(McpPanel.DisplayId az, bool ba, int bb) {
        RefreshDisplays();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnKeyStateChanged(McpPanel.AutopilotMode az, bool ba) {
        RefreshModes();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void pushVNAVOP(VNAVOP VNAVOp) {
        VnavOp = VNAVOp;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setDefaultBaro(bool inch) {
        McpSwitches.SetMinimumsFlag(inch);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setGASpeed(int speed) {
        GaSpeed = speed;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void apDisconnect() {
        McpSwitches.TogglePanelPower();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void disengageVNAV() {
        _ = McpSwitches.RotaryC;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setAileronTrimValue(double value) {
        Trim.SetMinimumSpeed(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setRudderTrimValue(double value) {
        Trim.SetTargetSpeed(value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void pushConfig(Dictionary<CockpitSetupItemsEnum, int> config) {
        CockpitSetupItems = config;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void pushIAN(IANData data) {
        IanData = data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void triggerRTO() {
        Aircraft.Instance.ApuState.Autobrake.triggerRTO();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void disableTQ(bool disable) {
        ControlLever.IsInitialized = disable;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void shutdown() {}
}
