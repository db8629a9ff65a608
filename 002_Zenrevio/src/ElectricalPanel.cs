/*
 * Models a panel of four breaker devices fed from the battery bus, each enabled through its own
 * callback. When the gear aural feature flag is set, it also creates a remote circuit breaker and
 * a bypassed dual battery switch. Otherwise both stay null.
 */
using AlteLin;
public partial class ElectricalPanel : Element
{
    public ElectricalDevice Breaker1;
    public ElectricalDevice Breaker2;
    public ElectricalDevice Breaker3;
    public ElectricalDevice Breaker4;
    private Element batteryBus;

    [ DisplayText ]
    public bool IsPowerOn;

  /// <summary>
  /// These properties call IsEnabled on the devices, so they are valid only once the constructor
  /// has created the breakers.
  /// </summary>
  [ DisplayText ]
    public bool Breaker1Closed
    {
        get { return Breaker1.IsEnabled(); }
    }
  [ DisplayText ]
    public bool Breaker2Closed
    {
        get { return Breaker2.IsEnabled(); }
    }
  [ DisplayText ]
    public bool Breaker3Closed
    {
        get { return Breaker3.IsEnabled(); }
    }
  /// <summary>
  /// Reports the same state as Breaker2Closed, since both read Breaker2.
  /// </summary>
  [ DisplayText ]
    public bool Breaker2Feed
    {
        get { return Breaker2.IsEnabled(); }
    }
    private ElectricalSystem2 electricalSystem;
    private CircuitBreaker remoteBreaker;
    public MultiStateSwitch BatterySwitch;

    internal ElectricalPanel(ElectricalSystem2 v) : base("SPCU")
    {

        batteryBus = v.BatteryBus;
        electricalSystem = v;
        // The remote breaker and battery switch exist only under the GearAuralEnabled flag, so any
        // code using remoteBreaker or BatterySwitch must handle null.
        remoteBreaker = StartupHook.FeatureFlags.GearAuralEnabled ?
            new CircuitBreaker("RCCB Remote", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_P6_5_A4_RCCB), 1, "P6-5 A4", false, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_CB_P6_5_A4_RCCB), null, true) : null;

        BatterySwitch = StartupHook.FeatureFlags.GearAuralEnabled ?
            new MultiStateSwitch("Dual Battery RCCB", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_J9_DUAL_BAT_RCCB), SwitchMode.Default2, "Open", "Closed") : null;
        // The null check keeps the bypass from dereferencing a switch that the flag left
        // uncreated.
        if (BatterySwitch != null)
            BatterySwitch.IsBypassed = true;

        // The devices are built after batteryBus is assigned, because each attaches to that bus.
        // Each also receives its own enable callback.
        Breaker1 = new ElectricalDevice("K1", batteryBus, Breaker1Enabled);
        Breaker2 = new ElectricalDevice("K2", batteryBus, Breaker2Enabled);
        Breaker3 = new ElectricalDevice("K3", batteryBus, Breaker3Enabled);
        Breaker4 = new ElectricalDevice("K4", batteryBus, Breaker4Enabled);
    }
}
