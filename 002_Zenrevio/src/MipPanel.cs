/*
 * Builds the main instrument panel's controls for one aircraft, all in the constructor: display
 * selector switches, two flap lamps, two AsaPanel instances, nine analog brightness elements,
 * marker and A/T solenoid gate elements, standby gauges, a QNH encoder and a standby attitude mode
 * switch. Lamps, gates, gauges and the encoder receive delegates to this class's methods, so their
 * states and values come from calls back into this panel, which read the shared aircraft field.
 * Many of these elements are constructed without being kept in a field. The aircraft argument must
 * be stored before anything that reads it is built.
 */
using System;
using ObdeTro;
using AlteLin;

internal partial class MipPanel : LabeledItem
{
    #region Instance variables

    /// <summary>
    /// This is the source for the value getters and for the sub-panels built in the constructor. It
    /// is set from the constructor argument before its first read.
    /// </summary>
    private Aircraft aircraft;
    internal MfdPanel PanelControls;
    /// <summary>
    /// Holds two entries built with true and then false, so index 0 is the one given true.
    /// </summary>
    internal AsaPanel[] PositionSwitches;
    internal FuelFlowIndicator DataProvider;
    public SelectorElement MainDuCaptain;
    public SelectorElement MainDuFirstOfficer;
    public SelectorElement LowerDuCaptain;
    public SelectorElement LowerDuFirstOfficer;
    public AnalogValueElement LeftOutboardBrightness;
    public AnalogValueElement LeftInboardBrightness;
    public AnalogValueElement UpperDuBrightness;
    public AnalogValueElement LowerDuBrightness;
    public AnalogValueElement RightOutboardBrightness;
    public AnalogValueElement RightInboardBrightness;
    public AnalogValueElement LeftInboardBrightnessInner;
    public AnalogValueElement RightInboardBrightnessInner;
    public AnalogValueElement LowerDuBrightnessInner;
    /// <summary>
    /// Holds two entries: index 0 is built with true and "Chrono capt", and index 1 with false and
    /// "Chrono f/o".
    /// </summary>
    public ClockPanel[] ChronoOptions;
    public SelectorElement StandbyAttitudeMode;

    /// <summary>
    /// The constructor starts this at DateTime.MinValue and previousReading at null, so the two
    /// begin as a pair.
    /// </summary>
    private DateTime previousReadingTime;
    private double? previousReading;
    /// <summary>
    /// Only the transit lamp is stored in a field; the extend lamp built beside it is not.
    /// </summary>
    private IndicatorLamp flapTransitLamp;
    /// <summary>
    /// Starts as NavModeEnum.ARM, with lastNavModeTime at DateTime.MinValue.
    /// </summary>
    private NavModeEnum lastNavMode;
    private DateTime lastNavModeTime;

    #endregion

    #region Constructors

    public MipPanel(Aircraft aircraft) : base("MIP")
    {
        // This is built before the aircraft field is set, which works because ClockPanel is not
        // given the aircraft.
        ChronoOptions = new ClockPanel[]
        {
            new ClockPanel(true, "Chrono capt"),
            new ClockPanel(false, "Chrono f/o"),
        };

		// This must come before FuelFlowIndicator and every later step that reads this.aircraft,
		// or they would read null.
		this.aircraft = aircraft;
        DataProvider = new FuelFlowIndicator(this.aircraft);
        PanelControls = new MfdPanel();

        // The order of the state list gives each position its index, so "Norm" is 0 and "MFD" is
        // 4. The FO switch uses the same five labels.
        MainDuCaptain = new MultiStateSwitch("Main Panel DUs Capt", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_MAIN_DU_CAPT), ElementCategory.Mip, new string[] { "Norm", "Outbd PFD", "Eng Pri", "PFD", "MFD" });

        MainDuFirstOfficer = new MultiStateSwitch("Main Panel DUs FO", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_MAIN_DU_FO), ElementCategory.Mip, new string[] { "Norm", "Outbd PFD", "Eng Pri", "PFD", "MFD" });

        // The lower DU switches have three positions, running from "Norm" at index 0 to "Eng Pri"
        // at index 2.
        LowerDuCaptain = new MultiStateSwitch("Lower DU Capt", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LOWER_DU_CAPT), ElementCategory.Mip, new string[] { "Norm", "ND", "Eng Pri" });

        LowerDuFirstOfficer = new MultiStateSwitch("Lower DU FO", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LOWER_DU_FO), ElementCategory.Mip, new string[] { "Norm", "ND", "Eng Pri" });

		previousReading = null;
		previousReadingTime = DateTime.MinValue;

		// Both flap lamps read Groups[4] of the active mode, so that collection needs at least
		// five entries. Lamp state comes from the GetPrimaryIndicator delegate, and BindEntity
		// then links the PTT entity id with false as its flag.
		flapTransitLamp = new IndicatorLamp("LE Flap Transit", "LE FLAP TRANSIT", EntityResolver.ToEntityId(GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT), ElementCategory.Mip,
			this.aircraft.ActiveMode.Groups[4], new IndicatorLamp.IndicatorStateGetter(GetPrimaryIndicator), BeldaLor.IndicatorColor.YELLOW);
		flapTransitLamp.BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LE_FLAP_TRANSIT_PTT), false);
		// This lamp is built and bound in one expression, and the result of BindEntity is
		// discarded.
		new IndicatorLamp("LE Flap Extend", "LE FLAP EXTEND", EntityResolver.ToEntityId(GlobalEntityEnum.I_MIP_LE_FLAP_EXT), ElementCategory.Mip,
			this.aircraft.ActiveMode.Groups[4], new IndicatorLamp.IndicatorStateGetter(GetSecondaryIndicator), BeldaLor.IndicatorColor.GREEN)
			.BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_LE_FLAP_EXT_PTT), false);

		PositionSwitches = new AsaPanel[]
		{
			new AsaPanel(this.aircraft, true),
			new AsaPanel(this.aircraft, false)
		};

        // This is the shared limit passed to all nine brightness elements, and each of them is
        // also given 255, true and null.
        int max = 40;

        LeftInboardBrightness = new AnalogValueElement("Left Inboard Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_LI), max, 255, true, null);
        LeftOutboardBrightness = new AnalogValueElement("Left Outboard Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_LO), max, 255, true, null);

        UpperDuBrightness = new AnalogValueElement("Upper DU Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_U), max, 255, true, null);
        LowerDuBrightness = new AnalogValueElement("Lower DU Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L), max, 255, true, null);
        RightInboardBrightness = new AnalogValueElement("Right Inboard Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_RI), max, 255, true, null);
        RightOutboardBrightness = new AnalogValueElement("Right Outboard Brightness", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_RO), max, 255, true, null);

        LeftInboardBrightnessInner = new AnalogValueElement("Left Inboard Brightness Inner", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_LI_INNER), max, 255, true, null);
        RightInboardBrightnessInner = new AnalogValueElement("Right Inboard Brightness Inner", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_RI_INNER), max, 255, true, null);
        LowerDuBrightnessInner = new AnalogValueElement("Lower DU Brightness Inner", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L_INNER), max, 255, true, null);
        
        // Refresh7 runs on each of the nine brightness elements, but only after all nine exist.
        LeftInboardBrightnessInner.Refresh7();
        RightInboardBrightnessInner.Refresh7();
        LowerDuBrightnessInner.Refresh7();
        LeftInboardBrightness.Refresh7();
        LeftOutboardBrightness.Refresh7();
        UpperDuBrightness.Refresh7();
        LowerDuBrightness.Refresh7();
        RightInboardBrightness.Refresh7();
        RightOutboardBrightness.Refresh7();

		// Each gate gets a query delegate to a method of this class: the outer, middle and inner
		// markers use IsReady, IsEnabled and IsVisible in that order.
		new GateElement("Outer marker", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.B_OUTER_MARKER), new GateElement.GateStateQuery(IsReady));
		new GateElement("Middle marker", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.B_MIDDLE_MARKER), new GateElement.GateStateQuery(IsEnabled));
		new GateElement("Inner marker", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.B_INNER_MARKER), new GateElement.GateStateQuery(IsVisible));

		lastNavMode = NavModeEnum.ARM;
		lastNavModeTime = DateTime.MinValue;

		// These two A/T gates are filed under ElementCategory.Mcp rather than Mip.
		new GateElement("A/T disconnect solenoid", ElementCategory.Mcp, EntityResolver.ToEntityId(GlobalEntityEnum.B_MCP_AT_DISCONNECT_SOLENOID), new GateElement.GateStateQuery(IsDisconnectSolenoidActive));
		new GateElement("A/T hold solenoid", ElementCategory.Mcp, EntityResolver.ToEntityId(GlobalEntityEnum.B_MCP_AT_HOLD_SOLENOID), new GateElement.GateStateQuery(IsSelected));

        // The value comes from GetCurrentValue, and the int array lists ascending points from 0 to
        // 400.
        new GaugeElement("Standby speed", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_SPEED),
            "{0} kts", new GaugeElement.ValueGetter(GetCurrentValue),
            new int[] { 0, 60, 120, 140, 160, 200, 250, 300, 400 });

        // The value comes from GetBaseValue. Its point list starts at 60 rather than 0 and has no
        // 250 entry, unlike the speed gauge.
        new GaugeElement("Standby barberpole", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_BARBERPOLE),
            "{0} kts", new GaugeElement.ValueGetter(GetBaseValue),
            new int[] { 60, 120, 140, 160, 200, 300, 400 });

        new GaugeElement("Standby Attitude pitch", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_ATT_PITCH),
            "{0}", new GaugeElement.ValueGetter(GetPitch),
            new int[] { -90, -20, -10, 0, 10, 20, 90 });
        // The bank points are symmetric around 0 and run from -180 to 180, while the pitch gauge
        // above runs from -90 to 90.
        new GaugeElement("Standby Attitude bank", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_ATT_BANK),
            "{0}", new GaugeElement.ValueGetter(GetBank),
            new int[] { -180, -90, -45, -25, 0, 25, 45, 90, 180 });

        // Both group gauges take a one-item array holding Elements[0] of the active mode, so that
        // list must not be empty.
        GroupGauge m = new GroupGauge("Standby Localiser", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_LOCALISER),
            "{0}", new Element[] { this.aircraft.ActiveMode.Elements[0] }, new GaugeElement.ValueGetter(GetLocalizerValue),
            new int[] { -25, 0, 25 });
        GroupGauge n = new GroupGauge("Standby Glideslope", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_GLIDESLOPE),
            "{0}", new Element[] { this.aircraft.ActiveMode.Elements[0] }, new GaugeElement.ValueGetter(GetGlideslopeValue),
            new int[] { -25, 0, 25 });
        // This is a chained assignment: n.ActiveIndex is set to 0 and that result is then assigned
        // to m.ActiveIndex, so both gauges start at index 0.
        m.ActiveIndex = n.ActiveIndex = 0;
        
        new GaugeElement("Standby altimeter", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_STDBY_ALTIMETER),
            "{0}", new GaugeElement.ValueGetter(GetAltitude),
            new int[] { 0, 5000, 10000, 20000, 30000, 40000, 50000 });

        // The encoder sends its changes to SetQnh through the DeltaHandler delegate.
        new EncoderElement("Standby altimeter QNH", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.E_MIP_STANDBY_ALTIMETER_QNH),
            new EncoderElement.DeltaHandler(SetQnh));

		// The switch has three positions: "APP" is index 0, "OFF" is 1 and "BCRS" is 2.
		StandbyAttitudeMode = new MultiStateSwitch("Standby Attitude Mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_STANDBY_ATTITUDE_MODE), ElementCategory.Mip,
			new string[] { "APP", "OFF", "BCRS" });
    }
    #endregion

    #region Value getters

    /// <summary>
    /// This is the getter for the standby speed gauge. It reads aircraft.Airspeed fresh on each
    /// call and keeps no copy.
    /// </summary>
    private double GetCurrentValue()
    {
        return aircraft.Airspeed;
    }

    /// <summary>
    /// This is the getter for the standby barberpole gauge. It returns whatever
    /// aircraft.GetMaxAirspeed() gives at the time of the call.
    /// </summary>
    private double GetBaseValue()
    {
        return aircraft.GetMaxAirspeed();
    }
    #endregion
}
