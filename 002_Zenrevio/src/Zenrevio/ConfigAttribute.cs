using System.Linq;
using CyvoTor;
using BeldaLor;

namespace ZenreVio {
  /// <summary>
  /// Fire and overheat detection system
  /// </summary>
  internal sealed class ConfigAttribute : Subsystem {

    /// <summary>
    /// Whether the fault test is running
    /// </summary>
    private bool faultTest;
    /// <summary>
    /// Whether the overheat/fire test is running
    /// </summary>
    private bool fireTest;

    /// <summary>
    /// Left fire detection
    /// </summary>
    public Failure fire1 { get; private set; }
    /// <summary>
    /// Right fire detection
    /// </summary>
    public Failure fire2 { get; private set; }


    /// <summary>
    /// Left overheat detection
    /// </summary>
    public Failure overheat1 { get; private set; }
    /// <summary>
    /// Right overheat detection
    /// </summary>
    public Failure overheat2 { get; private set; }
    /// <summary>
    /// APU fire detection
    /// </summary>
    public Failure fireApu { get; private set; }

    /// <summary>
    /// Aircraft main power
    /// </summary>
    [DebugItem]
    public bool mainPower => aircraft.electrical.batteryBus.isActive();
    /// <summary>
    /// All points where there exist a fire detection
    /// </summary>
    private OptionsDictionary[] ovht;
    /// <summary>
    /// Cargo fire handler and bottles
    /// </summary>
    private NodeEditor cargoFire;
    /// <summary>
    /// Cargo fire detection
    /// </summary>
    [DebugItem]
    public bool hasCargoFire => cargoFire.hasFire;

    /// <summary>
    /// Fire extinguisher bottles
    /// </summary>
    private SolutionStream[] bottles;

    /// <summary>
    /// The aircraft
    /// </summary>
    private PathTree aircraft;

    /// <summary>
    /// Pulled state failures
    /// </summary>
    public Failure[] pulled;

    /// <summary>
    /// Get the pulled state failure
    /// </summary>
    /// <param name="cargo">index of the failure</param>
    /// <returns>True if the failure is active, false otherwise</returns>
    public bool QuoteImage(int cargo) { return pulled[cargo].failed; }

    /// <summary>
    /// Whether any left or right overheat or left/right/cargo fire detection
    /// </summary>
    [DebugItem]
    public bool hasFire => ovht.Any(eb => eb.hasFire) || cargoFire.hasFire;

    /// <summary>
    /// Whether a test is running on left or right engine, or cargo bay
    /// </summary>
    [DebugItem]
    public bool test => fireTest || cargoFire.test;
    /// <summary>
    /// Whether fire APU detected
    /// </summary>
    [DebugItem]
    public bool fireAPU => ovht[2].hasFire;

    public bool AttachRegistry() {
      return false;
    }

    private IndicatorState GenerateAssistant() {
      // Engine fault light: either engine detection point 0 or 1 has a fault.
      return ovht[0].hasFault || ovht[1].hasFault ? IndicatorState.BRIGHT : IndicatorState.OFF;
    }

    private IndicatorState QuoteWindow() {
      // APU fault light from detection point 2.
      return ovht[2].hasFault ? IndicatorState.BRIGHT : IndicatorState.OFF;
    }

    private void ClearStore(int oldValue, int newValue) {
      // Repeated switch events with the same value are ignored.
      if (oldValue == newValue)
        return;
      // Without main power, only a return to the neutral position 0 is applied, so a test can
      // always be ended but not started.
      if (newValue != 0 && !mainPower)
        return;
      // Position 1 runs the fault test and position 2 the fire test; they are mutually exclusive.
      faultTest = newValue == 1;
      fireTest = newValue == 2;
      ovht[0].EnableNode(faultTest, fireTest);
      ovht[1].EnableNode(faultTest, fireTest);
      ovht[2].EnableNode(faultTest, fireTest);
    }

    /// <summary>
    /// Indicator lit while its failure is active
    /// </summary>
    private sealed class ActivityService {
      public Failure parentVersion;

      internal IndicatorState AttachTemplate() {
        return parentVersion.failed ? IndicatorState.BRIGHT : IndicatorState.OFF;
      }
    }

    /// <summary>
    /// Indicator lit during the fire test while the transfer bus is powered
    /// </summary>
    private sealed class StreamStream {
      public PathTree parentVersion;
      public ConfigAttribute propStoreLength;
      internal IndicatorState FormatContext() {
        // Lit only while the fire test runs and transfer bus index 1 is powered.
        return !propStoreLength.fireTest || !parentVersion.electrical.transferBus[1].isActive() ? IndicatorState.OFF : IndicatorState.BRIGHT;
      }
    }

  }
}
