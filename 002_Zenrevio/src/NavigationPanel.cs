/*
 * Builds the aircraft's navigation panel. The constructor creates the FMC and VHF NAV selectors,
 * the IRS and mode selector, and paired GPS, ILS, VOR, DME and ADF receivers. It then adds the FMS
 * computer, the radio panel, overhead and autoland lamps, localiser and glideslope failure
 * elements, and two CDU controllers. Each receiver array keeps the first unit at index 0 and the
 * second at index 1. Callbacks that need the aircraft or this panel go through a
 * ConstructionContext, which is filled before any delegate is bound to it. The autopilot, flight
 * director and autothrottle failure elements are created only when the matching feature flag is
 * on.
 */
using System;
using AlteLin;

/// <summary>
/// Represents the navigation system, localiser and glideslope.
/// </summary>
internal partial class NavigationPanel : LabeledItem {
  /// <summary>
  /// Gets the GPS receivers.
  /// </summary>
  public GpsReceiver[] ReceiverSwitches { get; private set; }

  /// <summary>
  /// Gets the mode selector.
  /// </summary>
  public ModeSelector ModeSelectorState { get; private set; }

  /// <summary>
  /// Gets the ILS receivers.
  /// </summary>
  public IlsReceiver[] NavReceivers { get; private set; }

  /// <summary>
  /// Gets the VOR receivers.
  /// </summary>
  public VorReceiver[] NavTuners { get; private set; }

  /// <summary>
  /// Gets the DME receivers.
  /// </summary>
  public DmeReceiver[] NavFrequencies { get; private set; }

  /// <summary>
  /// Gets the ADF receivers.
  /// </summary>
  public AdfReceiver[] AdfFrequencies { get; private set; }

  /// <summary>
  /// Gets the CDU controllers.
  /// </summary>
  public CduController[] CduDisplays { get; private set; }

  public IrsSystem vorDisplay;

  public NavRadioPanel navRadioPanel;

  public SelectorSwitch fmcSwitch;

  public SelectorSwitch vhfNavSwitch;

  public FmsComputer fmsComputer;

  public LandingPanel landingPanel;

  /// <summary>
  /// Failure element for missing localiser data; it shares ATA 34-31 and the "Radio receivers"
  /// group with the glideslope failure below.
  /// </summary>
  public NetworkElement localiserFailure;

  public NetworkElement glideslopeFailure;

  /// <summary>
  /// Starts at DateTime.MinValue, the earliest representable time, so any real timestamp compares
  /// later than it.
  /// </summary>
  private DateTime initialized = DateTime.MinValue;

  private double localiserVlocValue;

  private double localiserModeDistance;

  /// <summary>
  /// Stays null unless autopilot failures are enabled; the same holds for the four failure fields
  /// that follow.
  /// </summary>
  private NetworkElement CMDAfailureStyles;

  private NetworkElement CMDBfailureStyles;

  private NetworkElement FDLfailure;

  private NetworkElement FDRfailure;

  private NetworkElement ATfailureStyles;

  /// <summary>
  /// Initializes a new instance of the <see cref="NavigationPanel"/> class.
  /// </summary>
  /// <param name="aircraft">The aircraft instance.</param>
  public NavigationPanel(Aircraft aircraft) : base("Navigation") {
    // Both fields are set before any context method is bound as a delegate below, so every handler
    // passed on can reach the aircraft and this panel.
    ConstructionContext context = new ConstructionContext();
    context.simulator = aircraft;
    context.owner = this;

    // Unlike the VHF NAV switch, this selector is given a state-change handler, so each selection
    // reaches the context's HandleSelection.
    this.fmcSwitch =
      new MultiStateSwitch(
        "FMC",
        EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_FMC),
        PanelGroups.Empty2,
        new MultiStateSwitch.StateChangedHandler(context.HandleSelection),
        new string[] {
          "Normal",
          "Both on L",
          "Both on R"
        }
      );
    this.vhfNavSwitch =
      new MultiStateSwitch(
        "VHF NAV",
        EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_VHF_NAV),
        PanelGroups.Empty2,
        new string[] {
          "Normal",
          "Both on 1",
          "Both on 2"
        }
      );
    // Index 0 is built with true and index 1 with false, the same flag order the VOR receivers use
    // for NAV1 and NAV2.
    this.ReceiverSwitches =
      new GpsReceiver[] {
        new GpsReceiver(aircraft, true),
        new GpsReceiver(aircraft, false)
      };
    this.vorDisplay = new IrsSystem(aircraft);
    this.ModeSelectorState = new ModeSelector(aircraft);
    // NAV1 pairs with LeftSide and NAV2 with Sides[1]; the VOR, DME and ADF arrays keep this
    // order, with the first radio at index 0 and the second at index 1.
    this.NavReceivers =
      new IlsReceiver[] {
        new IlsReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV1], aircraft.ActiveMode.LeftSide),
        new IlsReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV2], aircraft.ActiveMode.Sides[1])
      };
    this.NavTuners =
      new VorReceiver[] {
        new VorReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV1], true, aircraft.ActiveMode.LeftSide),
        new VorReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV2], false, aircraft.ActiveMode.Sides[1])
      };
    // The first DME receiver takes Sides[0], where the other first receivers take LeftSide.
    this.NavFrequencies =
      new DmeReceiver[] {
        new DmeReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV1], aircraft.ActiveMode.Sides[0]),
        new DmeReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.NAV2], aircraft.ActiveMode.Sides[1])
      };
    this.AdfFrequencies =
      new AdfReceiver[] {
        new AdfReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.ADF1], aircraft.ActiveMode.LeftSide),
        new AdfReceiver(aircraft.RadioInfos[BeldaLor.RadioIDEnum.ADF2], aircraft.ActiveMode.Sides[1])
      };
    // Runs after all receivers exist and before the FMS computer is constructed.
    Config.Register(InitHook.Instance.Navigation);
    // Receives this panel while it is only partly built: the landing panel, autoland lamps,
    // failure elements and CDUs do not exist yet.
    this.fmsComputer = new FmsComputer(this, aircraft);
    this.navRadioPanel = new NavRadioPanel(aircraft);
    // Lamp state comes from the context's ComputeIndicatorState. Like the ILS and GLS lamps, it is
    // linked to the IRS warning group.
    new IndicatorLamp(
      "GPS",
      "GPS",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_GPS),
      PanelGroups.Overhead,
      new IndicatorLamp.IndicatorStateGetter(context.ComputeIndicatorState),
      (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.IRS)
    );
    // The getter returns OFF on every call, so this lamp and the GLS lamp below show no other
    // state through it.
    new IndicatorLamp(
      "ILS",
      "ILS",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_ILS),
      PanelGroups.Overhead,
      new IndicatorLamp.IndicatorStateGetter(() => CyvoTor.IndicatorState.OFF),
      (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.IRS)
    );
    new IndicatorLamp(
      "GLS",
      "GLS",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_GLS),
      PanelGroups.Overhead,
      new IndicatorLamp.IndicatorStateGetter(() => CyvoTor.IndicatorState.OFF),
      (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.IRS)
    );
    // Also receives this panel, after the overhead lamps exist but before the failure elements are
    // assigned.
    this.landingPanel = new LandingPanel(this);
    // No parent element, and a one-element GenerationMode array whose only entry is the enum's
    // default value.
    this.localiserFailure =
      new NetworkElement(
        "Localiser",
        null,
        new CyvoTor.ATA(new short[] { 34, 31 }),
        "Localiser data is unavailable",
        "Radio receivers",
        "Localiser",
        new Interop.GenerationMode[1]
      );
    this.glideslopeFailure =
      new NetworkElement(
        "Glideslope",
        null,
        new CyvoTor.ATA(new short[] { 34, 31 }),
        "Glideslope data is unavailable",
        "Radio receivers",
        "Glideslope",
        new Interop.GenerationMode[1]
      );
    // Lit from the active mode's AutolandElement in red; BindEntity then also ties the
    // S_MIP_AUTOLAND_PTT entity to this lamp.
    new IndicatorLamp(
      "Autoland",
      "Autoland",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_AUTOLAND),
      PanelGroups.MainPanel,
      (Element)aircraft.ActiveMode.AutolandElement,
      null,
      BeldaLor.IndicatorColor.RED,
      false
    ).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_AUTOLAND_PTT), false);
    // Same as the first autoland lamp but on the FO entities; both lamps follow the same
    // AutolandElement.
    new IndicatorLamp(
      "Autoland FO",
      "Autoland",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_AUTOLAND_FO),
      PanelGroups.MainPanel,
      (Element)aircraft.ActiveMode.AutolandElement,
      null,
      BeldaLor.IndicatorColor.RED,
      false
    ).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_AUTOLAND_FO_PTT), false);
    // When the flag is off, all five fields stay null and no handlers are attached, so any code
    // using them must check for null.
    if(AircraftOptions.FeatureFlags.AutopilotFailuresEnabled) {
      // Takes an empty GenerationMode array, unlike the one-element arrays of the localiser and
      // glideslope failures.
      this.CMDAfailureStyles =
        new NetworkElement(
          "CMD A failure",
          null,
          new CyvoTor.ATA(new short[] { 22, 11 }),
          "CMD A failed and is unavailable",
          "Autopilot failure",
          "CMD A",
          Array.Empty<Interop.GenerationMode>()
        );
      this.CMDBfailureStyles =
        new NetworkElement(
          "CMD B failure",
          null,
          new CyvoTor.ATA(new short[] { 22, 11 }),
          "CMD B failed and is unavailable",
          "Autopilot failure",
          "CMD B",
          Array.Empty<Interop.GenerationMode>()
        );
      this.FDLfailure =
        new NetworkElement(
          "F/D left failure",
          null,
          new CyvoTor.ATA(new short[] { 22, 11 }),
          "Left F/D failed and is unavailable",
          "F/D failure",
          "Left",
          Array.Empty<Interop.GenerationMode>()
        );
      this.FDRfailure =
        new NetworkElement(
          "F/D right failure",
          null,
          new CyvoTor.ATA(new short[] { 22, 11 }),
          "Right F/D failed and is unavailable",
          "F/D failure",
          "Right",
          Array.Empty<Interop.GenerationMode>()
        );
      // A/T uses ATA 22-31, where the CMD and F/D failures use 22-11.
      this.ATfailureStyles =
        new NetworkElement(
          "A/T failure",
          null,
          new CyvoTor.ATA(new short[] { 22, 31 }),
          "A/T failed and is unavailable",
          "A/T failure",
          "A/T",
          Array.Empty<Interop.GenerationMode>()
        );
      // Only the two F/D failures are watched, on both Changed and Updated, so either event on
      // either one calls onAutopilotMessageChanged. CMD A, CMD B and A/T get no handler here.
      this.FDLfailure.Changed += this.onAutopilotMessageChanged;
      this.FDRfailure.Changed += this.onAutopilotMessageChanged;
      this.FDLfailure.Updated += this.onAutopilotMessageChanged;
      this.FDRfailure.Updated += this.onAutopilotMessageChanged;
    }
    // Built last: CDU1 goes to LeftSide with number 1, and CDU2 to Sides[1] with number 2.
    this.CduDisplays =
      new CduController[] {
        new CduController(
          "CDU1",
          aircraft.ActiveMode.LeftSide,
          ObdeTro.GlobalEntityEnum.F_CDU1,
          1
        ),
        new CduController(
          "CDU2",
          aircraft.ActiveMode.Sides[1],
          ObdeTro.GlobalEntityEnum.F_CDU2,
          2
        )
      };
  }

  private sealed partial class ConstructionContext {
    /// <summary>
    /// Back reference to the panel whose constructor created and filled this context.
    /// </summary>
    public NavigationPanel owner;

    public Aircraft simulator;
  }
}
