/*
 * Models a speed trim element named "Speedtrim". The constructor registers a failure network
 * element and an amber SPEED TRIM lamp, then attaches trim panel and elevator handlers only when a
 * startup feature flag is set. Elevator movement restarts a ten-second timer, and a five-second
 * timer uses the same stopwatch helper. Lookup tables and nullable override fields hold data for
 * the trim logic in the rest of the class.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class SpeedTrimSystem : Element
{
  /// <summary>
  /// Measures whether a fixed number of milliseconds has passed since the last Restart.
  /// </summary>
  class ElapsedTimer {
    private readonly int intervalMs;
    private readonly Stopwatch stopwatch = new Stopwatch();

    public ElapsedTimer(int messageInterval) {
      intervalMs = messageInterval;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Restart() {
      stopwatch.Restart();
    }

    /// <summary>
    /// Before the first Restart the stopwatch has not run, so elapsed time is 0 and this stays
    /// false for any positive interval.
    /// </summary>
    public bool IsExpired =>
      stopwatch.ElapsedMilliseconds >= intervalMs;
  }
  
  private readonly Aircraft aircraft;
  
  private double? lastStabilizerPosition;

  private readonly ElapsedTimer messageTimer =
    new ElapsedTimer(5000);

  /// <summary>
  /// Restarted on every elevator change, so it expires only after 10000 ms with no such event.
  /// </summary>
  private readonly ElapsedTimer pilotInputTimer =
    new ElapsedTimer(10000);

  private bool trimRunning;

  /// <summary>
  /// The three schedules share every value from 190 upward and differ only at 80, 100 and 160; at
  /// 80 they give 2.0, 0.0 and -1.0.
  /// </summary>
  private readonly InterpolationTable speedTrimScheduleHigh = new InterpolationTable(new[] {80.0, 2.0, 100.0, 1.5, 160.0, -1.78, 190.0, -4.03, 220.0, -5.82, 250.0, -6.9, 300.0, -7.45});
  private readonly InterpolationTable speedTrimScheduleMid = new InterpolationTable(new[] {80.0, 0.0, 100.0, 0.0, 160.0, -2.78, 190.0, -4.03, 220.0, -5.82, 250.0, -6.9, 300.0, -7.45});
  private readonly InterpolationTable speedTrimScheduleLow = new InterpolationTable(new[] {80.0, -1.0, 100.0, -1.0, 160.0, -2.78, 190.0, -4.03, 220.0, -5.82, 250.0, -6.9, 300.0, -7.45});
  private readonly InterpolationTable flapTrimOffsetTable = new InterpolationTable(new[] {0.0, -1.5, 01.0, 0.0, 05.0, 0.0, 10.0, 0.5, 15.0, 1.5, 40.0, 1.5});
  private readonly InterpolationTable airspeedGainTable = new InterpolationTable(new[] {60.0, 0.0, 80.0, 1.0});
  private readonly InterpolationTable pitchGainTable = new InterpolationTable(new[] {-4.0, 0.0, +1.5, 1.0});
  private readonly InterpolationTable negativePitchGainTable = new InterpolationTable(new[] {-2.5, 0.0, -0.75, 1.0});
  private readonly InterpolationTable machGainTable = new InterpolationTable(new[] {0.6, 1.0, 0.68, 0.0});
  private bool trimInhibited;

  [DisplayText]
  private bool StartConditionsMet {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return true;
    }
  }

  [DisplayText]
  private bool DisplaySpeedTrimActive {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return SpeedTrimActive;
    }
  }

  private bool speedTrimEnabled;
  private bool autoTrimDisabled;

  private double? targetTrimOverride;

  private double? trimRateOverride;

  [DisplayText]
  private double FccPitchCommand {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return FlightControlComputer.PitchCommand;
    }
  }

  private double? trimCommandOverride;

  /// <summary>
  /// Resolved through aircraft on each access, so it must not be read before the constructor
  /// assigns aircraft.
  /// </summary>
  private FlightControlComputer FlightControlComputer {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return aircraft.ApuState.FlightControlComputer;
    }
  }

  private TrimPanel TrimPanel {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return aircraft.ElectricalState.TrimPanel;
    }
  }

  private int activeChannel;

  private NetworkElement speedTrimFailure;

  /// <summary>
  /// aircraft is assigned before the flag check because the TrimPanel getter used for subscribing
  /// reads it.
  /// </summary>
  public SpeedTrimSystem(Aircraft owner, Element parent) : base("Speedtrim") {
    speedTrimFailure = new NetworkElement(
      "Speed trim fail",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_SPEED_TRIM),
      new CyvoTor.ATA(new short[] {27}),
      "Speed trim system failure.", "Trim", "Speed trim");
    aircraft = owner;
    new IndicatorLamp("Speed Trim Fail", "SPEED TRIM",
      EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM),
      LampColor.Amber,
      parent,
      new IndicatorLamp.IndicatorStateGetter(GetIndicatorState),
      WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));

    // The value comes from GearAuralEnabled as written; when it is false the constructor returns
    // early and neither handler is ever attached.
    speedTrimEnabled = StartupHook.FeatureFlags.GearAuralEnabled;
    if (!speedTrimEnabled)
      return;

    TrimPanel.OnStateChanged += OnTrimPanelStateChanged;
    owner.EngineMode.FlightControls.ElevatorChanged += OnElevatorChanged;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void OnElevatorChanged() {
    pilotInputTimer.Restart();
  }
}
