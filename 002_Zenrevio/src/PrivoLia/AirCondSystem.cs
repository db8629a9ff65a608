/*
 * Models one air-conditioning pack and its cabin zones for a cockpit model, and works out a print
 * layout from a printer's physical offsets. PrintPageLayout reads the printer offsets through GDI
 * during a PrintPage event, converts them to hundredths of an inch and shifts the margin rectangle
 * by them and by the checklist margins. AirPack's constructor stores the linked elements, attaches
 * fcuAirCond and the bleed valve as children, and creates the pack's switches, lamps and gate
 * elements. Each lamp and gate reads its state from a pack method through a delegate.
 * ZoneTemperature creates a zone's selector and lamp and starts both temperatures at 24.
 */
using AlteLin;
namespace PrivoLia
{
  /// <summary>
  /// Computed once for each PrintPage event, and every field is readonly and assigned only in the
  /// constructor.
  /// </summary>
  public class PrintPageLayout
  {
    /// <summary>
    /// These are the GDI GetDeviceCaps indices for the physical offset, which is the distance from
    /// the physical page edge to the printable area, in device units.
    /// </summary>
    private const int PHYSICALOFFSETX = 112;
    private const int PHYSICALOFFSETY = 113;

    [System.Runtime.InteropServices.DllImport("gdi32.dll")]
    private static extern int GetDeviceCaps(System.IntPtr hdc, int capindex);

    public readonly System.Drawing.Rectangle PrintableArea;
    /// <summary>
    /// PageWidth and PageHeight hold the horizontal and vertical physical offsets rather than page
    /// sizes: device units at first, then hundredths of an inch.
    /// </summary>
    public readonly int PageWidth;
    public readonly int PageHeight;

    public PrintPageLayout(System.Drawing.Printing.PrintPageEventArgs e)
    {
      // get physical printer offsets in device units
      System.IntPtr hdc = e.Graphics.GetHdc();
      PageWidth = GetDeviceCaps(hdc, PHYSICALOFFSETX);
      PageHeight = GetDeviceCaps(hdc, PHYSICALOFFSETY);
      // The device context must be released before the Graphics object is used again, and DpiX and
      // DpiY are read only after this call.
      e.Graphics.ReleaseHdc(hdc);

      // convert device units to hundredths of an inch
      PageWidth = (int)(PageWidth * 100d / e.Graphics.DpiX);
      // For example, an offset of 50 device units at 600 dpi gives 50 * 100 / 600 = 8.33, which
      // the cast truncates to 8.
      PageHeight = (int)(PageHeight * 100d / e.Graphics.DpiY);

      // set page boundaries, considering margins
      PrintableArea = e.MarginBounds;
      // Moves the margin rectangle back by the physical offset and forward by the checklist
      // margins. For example, a MarginBounds.X of 100 with an offset of 8 and MARGIN_LEFT of 20
      // gives 100 - 8 + 20 = 112.
      PrintableArea.Offset(-PageWidth + AircraftOptions.FeatureFlags.CHECKLIST.MARGIN_LEFT, -PageHeight + AircraftOptions.FeatureFlags.CHECKLIST.MARGIN_TOP);
    }
  }

  partial class AirPack : Element
  {
    /// <summary>
    /// A value of 1 selects the left-side names and entities, and any other value selects the right
    /// side.
    /// </summary>
    private int packIdx;
    private MultiStateSwitch apOpr;
    /// <summary>
    /// Stays null until SetPartnerPack is called, because the constructor does not set it.
    /// </summary>
    private AirPack otherAirCondPack;
    private Aircraft aircraft;
    private MultiStateSwitch[] valves;
    private MultiStateSwitch ramOpr;
    private IElectricalTestableRootSystem modeSwitch;
    private Element fcuAirCond;
    private Element infoPanel;
    private Element bleedValve;
    private double flowRate;
    private bool includeZoneStatusInAssertChange;
    private ZoneTemperature[] zones;
    internal double temperature;
    private bool state;
    internal bool isEnabled;

    public int ValveOpening { get; private set; }

    public AirPack(int packIdx, Element bleedValve, Element fcuAirCond, Element infoPanel,
      Aircraft aircraft, MultiStateSwitch[] valves,
      IElectricalTestableRootSystem modeSwitch, ZoneTemperature[] zones)
      : base("Pack" + packIdx)
    {
      var side = packIdx == 1 ? "L" : "R";
      this.aircraft = aircraft;
      this.packIdx = packIdx;
      this.bleedValve = bleedValve;
      this.fcuAirCond = fcuAirCond;
      this.valves = valves;
      this.modeSwitch = modeSwitch;
      this.infoPanel = infoPanel;
      this.zones = zones;

      // The annotation text and the Left or Right label depend on packIdx, like every other entity
      // chosen in this constructor.
      this.NotifyAnnotation(new NetworkElement("Pack " + side, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.EICAS_L_AIR_COND_PACK : ObdeTro.GlobalEntityEnum.EICAS_R_AIR_COND_PACK)
        , new CyvoTor.ATA(new short[] { 36 })
        , "Both primary and stanby pack controls have failed and the pack will not provide any air. Pressurisation cannot be maintained when both packs have failed. Crew should monitor pressurisation and turn off the pack.", "Pack", packIdx == 1 ? "Left" : "Right", new ISystemMessage[1]));

      new IndicatorLamp("Pack " + side, "PACK", EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_1 : ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_2)
        , GlobalVars.lampsModeUnitedCockpitModel, aircraft.ActiveMode.PowerSources[0], new IndicatorLamp.IndicatorStateGetter(packIndicatorState), (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));

      ramOpr = new MultiStateSwitch("Recirc Fan " + side, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_RECIRC_FAN_L : ObdeTro.GlobalEntityEnum.PNEUMATIC_RECIRC_FAN_R)
        , GlobalVars.lampsModeUnitedCockpitModel, new string[2] { "Off", "Auto" });
      new GateElement("Recirc Fan " + side + " running", GlobalVars.lampsModeUnitedCockpitModel,
        EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_RECIRC_FAN_L_RUNNING : ObdeTro.GlobalEntityEnum.PNEUMATIC_RECIRC_FAN_R_RUNNING)
        , new GateElement.GateStateQuery(recircFanRunningState));
      // Each initial state is an index into the switch's labels, so the fan is "Off" when cold and
      // dark and "Auto" when ready.
      IndicatorBus.SetInitialState(AircraftPhase.ColdAndDark, ramOpr, 0);
      IndicatorBus.SetInitialState(AircraftPhase.Ready, ramOpr, 1);

      // fcuAirCond and the bleed valve are both attached as children, so both belong to the
      // pack's subtree.
      this.AddChild(fcuAirCond);
      this.AddChild(bleedValve);

      // The three positions are indices 0 to 2, and the two initial states set below pick "Off"
      // and "Auto".
      apOpr = new MultiStateSwitch("Pack " + packIdx, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_1_OPR : ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_2_OPR)
        , GlobalVars.lampsModeUnitedCockpitModel, new string[] { "Off", "Auto", "High" });
      IndicatorBus.SetInitialState(AircraftPhase.ColdAndDark, apOpr, 0);
      IndicatorBus.SetInitialState(AircraftPhase.Ready, apOpr, 1);
      new IndicatorLamp("Ram door full open " + side, "RAM DOOR FULL OPEN", EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_RAM_FULL_OPEN_L : ObdeTro.GlobalEntityEnum.PNEUMATIC_RAM_FULL_OPEN_R)
        , GlobalVars.lampsModeUnitedCockpitModel, aircraft.ActiveMode.PowerSources[0], new IndicatorLamp.IndicatorStateGetter(ramDoorIndicatorState), BeldaLor.IndicatorColor.BLUE);

      new GateElement("Pack " + side + " operating", GlobalVars.lampsModeUnitedCockpitModel, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_1_OPERATING : ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_2_OPERATING)
        , new GateElement.GateStateQuery(packOperatingIndicatorState));
      new GateElement("Pack " + side + " operating normal", GlobalVars.lampsModeUnitedCockpitModel, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_1_NORM : ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_2_NORM)
        , new GateElement.GateStateQuery(packOperatingNormalModeState));
      new GateElement("Pack " + side + " operating high", GlobalVars.lampsModeUnitedCockpitModel, EntityResolver.ToEntityId(packIdx == 1 ? ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_1_HIGH : ObdeTro.GlobalEntityEnum.PNEUMATIC_PACK_2_HIGH)
        , new GateElement.GateStateQuery(packOperatingHighModeState));
    }

    /// <summary>
    /// Returns the apOpr switch created in the constructor, not the modeSwitch argument stored in
    /// the field.
    /// </summary>
    public IElectricalTestableRootSystem GetModeSelector()
    {
      return this.apOpr;
    }

    public void SetPartnerPack(AirPack v)
    {
      this.otherAirCondPack = v;
    }

    public double GetFlowRate()
    {
      return this.flowRate;
    }

    private static readonly double ZoneTemperatureReport = 12d;

    /// <summary>
    /// The "running" gate for the recirculation fan reports the result of CheckPackFailure.
    /// </summary>
    private bool recircFanRunningState()
    {
      return this.CheckPackFailure();
    }

    /// <summary>
    /// Read through the delegate given to the "operating" gate, so the gate follows IsOperating.
    /// </summary>
    private bool packOperatingIndicatorState()
    {
      return this.IsOperating();
    }
  }

  class ZoneTemperature : Element
  {
    private AnalogValueElement selector;
    public System.Nullable<double> OverrideTemperature;
    public double TargetTemperature;
    private double currentTemperature;
    [PropertyMeta("temperature", "The current temperature in the zone")]
    public double CurrentTemperature
    {
      get { return this.currentTemperature; }
      private set { this.currentTemperature = value; }
    }

    public ZoneTemperature(string v, ObdeTro.GlobalEntityEnum packSelector, ObdeTro.GlobalEntityEnum zoneTemperatureEntity
      , IElectricalTestableRootSystem testSystem)
    {
      // The selector accepts values from 0 to 255.
      this.selector = new AnalogValueElement(v + " selector", GlobalVars.lampsModeUnitedCockpitModel, EntityResolver.ToEntityId(packSelector),
             0, 255, true, null);
      // Starts the selector at 128, near the middle of its 0 to 255 range.
      this.selector.SetValue(128, false);

      // The state getter always returns OFF, so this zone lamp never lights from this code.
      new IndicatorLamp("Zone temp " + v, "ZONE", EntityResolver.ToEntityId(zoneTemperatureEntity)
      , GlobalVars.lampsModeUnitedCockpitModel, new IndicatorLamp.IndicatorStateGetter(() => CyvoTor.IndicatorState.OFF)
      , (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.AIR_COND));

      // The chained assignment goes through the private setter, so both the target and current
      // temperatures begin at 24.
      this.TargetTemperature = this.CurrentTemperature = 24d;
    }
  }
}
