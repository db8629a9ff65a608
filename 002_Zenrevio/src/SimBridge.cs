/*
 * Connects the autopilot panel model (Mcp modes, displays and EFIS controls) to a simulator over a
 * TCP socket with a stream reader and writer, using numeric DataItem codes on the simulator side.
 * The constructor first calls Disconnect with the config. It then fills lookup tables that
 * translate between panel enums and DataItem codes, hooks the speedbrake events so they send
 * spoiler commands, and starts a background thread. Last, it publishes the instance through the
 * static Current property. Connection state is read from whether a socket object is held, so the
 * IsConnected, IsEnabled and ISwitchable members all depend on _socket.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

internal partial class SimBridge : ISwitchable
{
    string                           _messageToSend;
    Mcp                              _outboundVar;
    int                              _reconnectCounter;
    int                              _reconnectCount;
    Thread                           _timerThread;
    /// <summary>
    /// The constructor stores here the background thread that runs InitializationThreadFunction,
    /// not a receive loop.
    /// </summary>
    Thread                           _receiverThread;
    StreamReader                     _reader;
    StreamWriter                     _writer;
    /// <summary>
    /// Doubles as the connection flag: IsConnected is true exactly when this reference is non-null,
    /// whatever the socket's own state.
    /// </summary>
    TcpClient                        _socket;
    AutopilotPanel                   _aircraft;
    /// <summary>
    /// Both flags start false on every new instance.
    /// </summary>
    bool                             _shouldReconnect = false;
    bool                             _shouldStop = false;
    /// <summary>
    /// Single static slot behind Current; each constructed SimBridge overwrites it, so the most
    /// recently constructed instance wins.
    /// </summary>
    static SimBridge                 _sioc;
    bool                             actualXPDR_ATC_Alt;
    bool                             actualXPDR_ATC_Alt_Rptg_Off;
    bool                             actualXPDR_ATC_Ident;
    bool                             actualXPDR_ATC_On;
    bool                             actualXPDR_ATC_VFR;
    bool                             actualXPDR_MDC_On;
    int                              actualXPDR_ATC_AltDigit_1;
    bool                             actualAPUMasterSwitch;
    bool                             actualAPUStartSwitch;
    float                            _actualLeftSpoilerPosition;
    float                            _actualRightSpoilerPosition;
    short                            actualALTOut;
    /// <summary>
    /// Returns the fixed identifier "Sim1" whatever config was passed to the constructor.
    /// </summary>
    public string                    GetName()
    {
        return "Sim1";
    }
    /// <summary>
    /// Returns null until the first constructor reaches its last line, because _sioc is assigned
    /// only after the background thread has been started.
    /// </summary>
    internal static SimBridge        Current
    {
        get { return _sioc; }
    }
    /// <summary>
    /// Outgoing direction: each autopilot mode maps to the indicator item that shows its state (17
    /// entries, filled in the constructor).
    /// </summary>
    Dictionary<Mcp.AutopilotMode, SimBridge.DataItem>                  _parameterMapping = new Dictionary<Mcp.AutopilotMode, SimBridge.DataItem>();
    /// <summary>
    /// Incoming direction: switch items map to the mode they act on (21 entries). This is not the
    /// inverse of _parameterMapping. It adds DISENGAGE, Co, SPEEDINTERVENTION and ALTINTERVENTION,
    /// which have no indicator. The FD switches map to Fd1 and Fd2, while the FD indicators are
    /// keyed on FccMa1 and FccMa2.
    /// </summary>
    Dictionary<SimBridge.DataItem, Mcp.AutopilotMode>                  _parameterMappingReversed = new Dictionary<SimBridge.DataItem, Mcp.AutopilotMode>();
    /// <summary>
    /// Both display tables use the same six DisplayId keys: this one gives the item for each
    /// display's current value, _expectedParameterMapping the item for its expected value.
    /// </summary>
    Dictionary<Mcp.DisplayId, SimBridge.DataItem>                      _dynamicParameterMapping = new Dictionary<Mcp.DisplayId, SimBridge.DataItem>();
    Dictionary<Mcp.DisplayId, SimBridge.DataItem>                      _expectedParameterMapping = new Dictionary<Mcp.DisplayId, SimBridge.DataItem>();
    /// <summary>
    /// The two EFIS tables map to the same seventeen ControlId values, so only the table a DataItem
    /// is found in tells which EFIS side it belongs to. DISPMODE, ZOOM, NAV1, NAV2, CHANGEMIN and
    /// CHANGEBARO have no entry on either side.
    /// </summary>
    Dictionary<SimBridge.DataItem, Mcp.ControlId>                      _parameterMappingEfis1 = new Dictionary<SimBridge.DataItem, Mcp.ControlId>();
    Dictionary<SimBridge.DataItem, Mcp.ControlId>                      _parameterMappingEfis2 = new Dictionary<SimBridge.DataItem, Mcp.ControlId>();

    List<SimBridge.DataItem> emvrParameters = new List<SimBridge.DataItem>();

    /// <summary>
    /// Nine ascending values from 0 to 16383; each gap is 2047 except the last, which is 2054
    /// (16383 - 14329).
    /// </summary>
    int[] displayArray = new int[] { 0, 2047, 4094, 6141, 8188, 10235, 12282, 14329, 16383};

    /// <summary>
    /// Order matters: disconnect, build every lookup table, subscribe to speedbrake events, start
    /// the background thread, and only then publish the instance as Current.
    /// </summary>
    internal SimBridge(ClientConfig config, AutoFlightModule autoFlight)
    {
        // Runs before any table is filled or any thread exists, so whatever Disconnect touches
        // sees the fresh, empty instance.
        Disconnect(config);
        // Indexer assignment rather than Add, so a key written twice keeps the later value instead
        // of throwing.
        _parameterMapping[Mcp.AutopilotMode.ALTHOLD] = SimBridge.DataItem.IAltHold;
        _parameterMapping[Mcp.AutopilotMode.APPROACH] = SimBridge.DataItem.IApp;
        _parameterMapping[Mcp.AutopilotMode.At] = SimBridge.DataItem.IndicatorAt;
        _parameterMapping[Mcp.AutopilotMode.CMD1] = SimBridge.DataItem.IndicatorCmdA;
        _parameterMapping[Mcp.AutopilotMode.CMD2] = SimBridge.DataItem.IndicatorCmdB;
        _parameterMapping[Mcp.AutopilotMode.Cws1] = SimBridge.DataItem.IndicatorCwsA;
        _parameterMapping[Mcp.AutopilotMode.Cws2] = SimBridge.DataItem.IndicatorCwsB;
        _parameterMapping[Mcp.AutopilotMode.HEADINGSEL] = SimBridge.DataItem.IHeadingSel;
        _parameterMapping[Mcp.AutopilotMode.LVLCHANGE] = SimBridge.DataItem.ILevelChange;
        _parameterMapping[Mcp.AutopilotMode.N1] = SimBridge.DataItem.IndicatorN1;
        _parameterMapping[Mcp.AutopilotMode.SPEED] = SimBridge.DataItem.ISpeed;
        _parameterMapping[Mcp.AutopilotMode.VERTICALSPEED] = SimBridge.DataItem.IndicatorVerticalSpeed;
        _parameterMapping[Mcp.AutopilotMode.VORLOC] = SimBridge.DataItem.IndicatorVorLoc;
        _parameterMapping[Mcp.AutopilotMode.Lnav] = SimBridge.DataItem.IndicatorLnav;
        _parameterMapping[Mcp.AutopilotMode.Vnav] = SimBridge.DataItem.IndicatorVnav;
        _parameterMapping[Mcp.AutopilotMode.FccMa1] = SimBridge.DataItem.IndicatorFd1;
        _parameterMapping[Mcp.AutopilotMode.FccMa2] = SimBridge.DataItem.IndicatorFd2;

        // The keys are the Set/S switch items (400 to 440 range), which differ from the
        // Indicator/I items used as values above.
        _parameterMappingReversed[SimBridge.DataItem.SAltHold] = Mcp.AutopilotMode.ALTHOLD;
        _parameterMappingReversed[SimBridge.DataItem.SApp] = Mcp.AutopilotMode.APPROACH;
        _parameterMappingReversed[SimBridge.DataItem.SetAt] = Mcp.AutopilotMode.At;
        _parameterMappingReversed[SimBridge.DataItem.SetCmdA] = Mcp.AutopilotMode.CMD1;
        _parameterMappingReversed[SimBridge.DataItem.SetCmdB] = Mcp.AutopilotMode.CMD2;
        _parameterMappingReversed[SimBridge.DataItem.SetCwsA] = Mcp.AutopilotMode.Cws1;
        _parameterMappingReversed[SimBridge.DataItem.SetCwsB] = Mcp.AutopilotMode.Cws2;
        _parameterMappingReversed[SimBridge.DataItem.SetFd1] = Mcp.AutopilotMode.Fd1;
        _parameterMappingReversed[SimBridge.DataItem.SetFd2] = Mcp.AutopilotMode.Fd2;
        _parameterMappingReversed[SimBridge.DataItem.SHeadingSel] = Mcp.AutopilotMode.HEADINGSEL;
        _parameterMappingReversed[SimBridge.DataItem.SLevelChange] = Mcp.AutopilotMode.LVLCHANGE;
        _parameterMappingReversed[SimBridge.DataItem.SetN1] = Mcp.AutopilotMode.N1;
        _parameterMappingReversed[SimBridge.DataItem.SSpeed] = Mcp.AutopilotMode.SPEED;
        _parameterMappingReversed[SimBridge.DataItem.SetVorLoc] = Mcp.AutopilotMode.VORLOC;
        _parameterMappingReversed[SimBridge.DataItem.SetVerticalSpeed] = Mcp.AutopilotMode.VERTICALSPEED;
        _parameterMappingReversed[SimBridge.DataItem.SDisengage] = Mcp.AutopilotMode.DISENGAGE;
        _parameterMappingReversed[SimBridge.DataItem.SetCourse] = Mcp.AutopilotMode.Co;
        _parameterMappingReversed[SimBridge.DataItem.SetLnav] = Mcp.AutopilotMode.Lnav;
        _parameterMappingReversed[SimBridge.DataItem.SetVnav] = Mcp.AutopilotMode.Vnav;
        _parameterMappingReversed[SimBridge.DataItem.SPDINT] = Mcp.AutopilotMode.SPEEDINTERVENTION;
        _parameterMappingReversed[SimBridge.DataItem.SALTINT] = Mcp.AutopilotMode.ALTINTERVENTION;

        // EfisOneCenter feeds ControlId.Zoom; S_E1_ZOOM has no entry.
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_ARPT] = Mcp.ControlId.Airports;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneCenter] = Mcp.ControlId.Zoom;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_DATA] = Mcp.ControlId.Data;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneFpv] = Mcp.ControlId.Fpv;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneMeters] = Mcp.ControlId.Meters;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_POS] = Mcp.ControlId.Pos;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneStations] = Mcp.ControlId.Stations;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneWaypoints] = Mcp.ControlId.Waypoints;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneTraffic] = Mcp.ControlId.Traffic;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_BARO_RESET] = Mcp.ControlId.MinimumsReset;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneQnhStd] = Mcp.ControlId.Std;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_MINBARO] = Mcp.ControlId.MinimumsBaro;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_MINRADIO] = Mcp.ControlId.MinimumsRadio;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_BAROHPA] = Mcp.ControlId.BaroHPA;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_BAROINCH] = Mcp.ControlId.BaroInch;
        _parameterMappingEfis1[SimBridge.DataItem.S_E1_TERRAIN] = Mcp.ControlId.Terrain;
        _parameterMappingEfis1[SimBridge.DataItem.EfisOneWeather] = Mcp.ControlId.Wxr;

        _parameterMappingEfis2[SimBridge.DataItem.S_E2_ARPT] = Mcp.ControlId.Airports;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoCenter] = Mcp.ControlId.Zoom;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_DATA] = Mcp.ControlId.Data;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoFpv] = Mcp.ControlId.Fpv;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoMeters] = Mcp.ControlId.Meters;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_POS] = Mcp.ControlId.Pos;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoStations] = Mcp.ControlId.Stations;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoWaypoints] = Mcp.ControlId.Waypoints;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoTraffic] = Mcp.ControlId.Traffic;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_BARO_RESET] = Mcp.ControlId.MinimumsReset;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoQnhStd] = Mcp.ControlId.Std;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_MINBARO] = Mcp.ControlId.MinimumsBaro;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_MINRADIO] = Mcp.ControlId.MinimumsRadio;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_BAROHPA] = Mcp.ControlId.BaroHPA;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_BAROINCH] = Mcp.ControlId.BaroInch;
        _parameterMappingEfis2[SimBridge.DataItem.S_E2_TERRAIN] = Mcp.ControlId.Terrain;
        _parameterMappingEfis2[SimBridge.DataItem.EfisTwoWeather] = Mcp.ControlId.Wxr;

        // Current-value display items; the Alt, speed, heading and vertical speed codes are even
        // numbers from 102 to 108, and the two courses are 100 and 110.
        _dynamicParameterMapping[Mcp.DisplayId.Alt] = SimBridge.DataItem.DisplayAltitude;
        _dynamicParameterMapping[Mcp.DisplayId.COURSE1] = SimBridge.DataItem.DCourse1;
        _dynamicParameterMapping[Mcp.DisplayId.COURSE2] = SimBridge.DataItem.DCourse2;
        _dynamicParameterMapping[Mcp.DisplayId.HEADING] = SimBridge.DataItem.DHeading;
        _dynamicParameterMapping[Mcp.DisplayId.SPEED] = SimBridge.DataItem.DSpeed;
        _dynamicParameterMapping[Mcp.DisplayId.Vs] = SimBridge.DataItem.DVerticalSpeed;

        // Expected-value items for the same displays, all in the 320 to 330 range; SPEED uses
        // XIAS.
        _expectedParameterMapping[Mcp.DisplayId.Alt] = SimBridge.DataItem.ExpectedAltitude;
        _expectedParameterMapping[Mcp.DisplayId.COURSE1] = SimBridge.DataItem.ExpectedObs1;
        _expectedParameterMapping[Mcp.DisplayId.COURSE2] = SimBridge.DataItem.ExpectedObs2;
        _expectedParameterMapping[Mcp.DisplayId.HEADING] = SimBridge.DataItem.ExpectedHeading;
        _expectedParameterMapping[Mcp.DisplayId.SPEED] = SimBridge.DataItem.XIAS;
        _expectedParameterMapping[Mcp.DisplayId.Vs] = SimBridge.DataItem.ExpectedVerticalSpeed;

        // From here on, speedbrake restow and deploy-from-arm events on the AutoFlightModule send
        // spoiler commands through this instance.
        autoFlight.Speedbrake.onRestow += RestowCommand;
        autoFlight.Speedbrake.onDeployFromArm += DeployFromArmCommand;
        // IsBackground lets the process exit without waiting for this thread to finish.
        _receiverThread = new Thread(InitializationThreadFunction);
        _receiverThread.IsBackground = true;
        _receiverThread.Start();
        // Set last, so Current never exposes an instance whose tables are still being filled. The
        // background thread is already running at this point, though.
        _sioc = this;
    }

    /// <summary>
    /// Sends value 1 on T_O_SpoilerSet; RestowCommand uses 2 on the same item, so the value alone
    /// tells the two commands apart.
    /// </summary>
    void DeployFromArmCommand()
    {
        Write(SimBridge.DataItem.T_O_SpoilerSet, 1);
    }

    void RestowCommand()
    {
        Write(SimBridge.DataItem.T_O_SpoilerSet, 2);
    }

    /// <summary>
    /// True as soon as a TcpClient object is held, even if it has not yet connected or has dropped;
    /// false only when _socket is null.
    /// </summary>
    public bool IsConnected
    {
        get { return _socket != null; }
    }

    /// <summary>
    /// ISwitchable state is simply the connection state; nothing else can enable or disable the
    /// bridge.
    /// </summary>
    public bool IsEnabled()
    {
        return IsConnected;
    }

    /// <summary>
    /// The body is empty, so the force argument and any requested state are ignored.
    /// </summary>
    public void SetEnabled(bool force)
    {
    }

    /// <summary>
    /// Returns null on every call, whatever isPaused is, so callers never receive a new on/off
    /// state from this object.
    /// </summary>
    public bool? TryToggle(bool isPaused)
    {
        return null;
    }

    /// <summary>
    /// Numeric codes for simulator variables, with explicit values so declaration order does not
    /// matter (T_O_SpoilerSet 29 is listed before 22). The codes fall in bands: 11 to 31 for
    /// throttle-quadrant items, 100 to 112 for displays, 200 to 238 for indicators, 320 to 330 for
    /// expected values, 400 to 442 for MCP switches, 500 to 522 for EFIS 1 and 600 to 622 for EFIS
    /// 2. Each EFIS 2 code equals the matching EFIS 1 code plus 100.
    /// </summary>
    private enum DataItem : int
    {
        T_A_Lever1 = 11,
        T_A_Lever2 = 12,
        T_O_ATPower = 13,
        T_O_Lever1Out = 14,
        T_O_Lever2Out = 15,
        AutoFlap = 16,
        T_I_TOGA = 17,
        T_I_ATDisconnect = 18,
        T_I_ParkingBrake = 19,
        T_O_ParingBrakeRelease = 20,
        T_O_ParkingbrakeLight = 21,
        T_O_Trim1 = 25,
        T_O_Trim2 = 26,
        T_O_SpoilerSet = 29,
        T_I_Reverser1 = 22,
        T_I_Reverser2 = 23,
        T_O_Trimwheel = 24,
        T_A_Spoiler = 27,
        T_I_SpoilerArmed = 28,
        T_I_Cutoff1 = 30,
        T_I_Cutoff2 = 31,
        DCourse1 = 100,
        DCourse2 = 110,
        DSpeed = 102,
        DHeading = 104,
        DVerticalSpeed = 108,
        DisplayAltitude = 106,
        IndicatorN1 = 202,
        IndicatorAt = 204,
        ISpeed = 206,
        ILevelChange = 208,
        IndicatorVnav = 210,
        IHeadingSel = 212,
        IApp = 214,
        IndicatorVorLoc = 216,
        IndicatorLnav = 218,
        IAltHold = 220,
        IndicatorVerticalSpeed = 222,
        IndicatorCwsA = 224,
        IndicatorCwsB = 228,
        IndicatorCmdA = 226,
        IndicatorCmdB = 230,
        IndicatorFd1 = 232,
        IndicatorFd2 = 234,
        IDecimal = 200,
        SVS_Trigger = 112,
        SetCourse = 400,
        SetFd2 = 402,
        SDisengage = 404,
        SetFd1 = 406,
        SetCwsB = 408,
        SetCmdB = 410,
        SetCwsA = 412,
        SetCmdA = 414,
        SetVerticalSpeed = 416,
        SAltHold = 418,
        SApp = 420,
        SetVorLoc = 422,
        SetLnav = 424,
        SHeadingSel = 426,
        SLevelChange = 428,
        SetVnav = 430,
        SSpeed = 432,
        SetN1 = 434,
        SetAt = 436,
        SPDINT = 438,
        SALTINT = 440,
        SBankLimit = 442,
        XIAS = 320,
        ExpectedAltitude = 322,
        ExpectedObs1 = 324,
        ExpectedHeading = 326,
        ExpectedObs2 = 328,
        ExpectedVerticalSpeed = 330,
        IIASWarning = 236,
        IBacklight = 238,
        S_E1_DISPMODE = 500,
        S_E1_ZOOM = 501,
        S_E1_NAV1 = 502,
        S_E1_NAV2 = 503,
        EfisOneStations = 504,
        EfisOneWaypoints = 505,
        EfisOneCenter = 506,
        S_E1_ARPT = 507,
        EfisOneTraffic = 508,
        S_E1_DATA = 509,
        S_E1_POS = 510,
        EfisOneFpv = 511,
        EfisOneMeters = 512,
        S_E1_BARO_RESET = 513,
        EfisOneQnhStd = 514,
        S_E1_MINRADIO = 515,
        S_E1_MINBARO = 516,
        S_E1_CHANGEMIN = 517,
        S_E1_BAROHPA = 518,
        S_E1_BAROINCH = 519,
        S_E1_CHANGEBARO = 520,
        S_E1_TERRAIN = 521,
        EfisOneWeather = 522,
        S_E2_DISPMODE = 600,
        S_E2_ZOOM = 601,
        S_E2_NAV1 = 602,
        S_E2_NAV2 = 603,
        EfisTwoStations = 604,
        EfisTwoWaypoints = 605,
        EfisTwoCenter = 606,
        S_E2_ARPT = 607,
        EfisTwoTraffic = 608,
        S_E2_DATA = 609,
        S_E2_POS = 610,
        EfisTwoFpv = 611,
        EfisTwoMeters = 612,
        S_E2_BARO_RESET = 613,
        EfisTwoQnhStd = 614,
        S_E2_MINRADIO = 615,
        S_E2_MINBARO = 616,
        S_E2_CHANGEMIN = 617,
        S_E2_BAROHPA = 618,
        S_E2_BAROINCH = 619,
        S_E2_CHANGEBARO = 620,
        S_E2_TERRAIN = 621,
        EfisTwoWeather = 622,
    }
}
