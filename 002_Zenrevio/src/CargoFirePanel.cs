/*
 * Builds the cargo fire panel. A forward and an aft controller share one fire bottle and take
 * their power from different DC buses. A test switch, a detector fault lamp, a discharge lamp and
 * a discharge switch are each wired to a handler method.
 */
using AlteLin;
partial class CargoFirePanel : Element
{
    private readonly CargoFireController forwardController;
    private readonly CargoFireController aftController;

    /// <summary>
    /// One bottle instance is passed to both controllers, so its discharged state is common to them
    /// and is what BottleDischarged reports.
    /// </summary>
    private readonly FireBottle2 bottle;

    private bool armed;

    [ DisplayText ] internal bool Armed { get { return armed; } set { armed = value; } }

    [ DisplayText ]
    private bool BottleDischarged
    {
        get { return bottle.IsDischarged; }
    }

    internal CargoFirePanel(Aircraft v) : base("Cargo Fire")
    {
        bottle = new FireBottle2();

        // The boolean separates forward (true) from aft (false). Forward takes the active mode's
        // first DC bus and aft the second, so the mode must supply at least two buses.
        forwardController = new CargoFireController(v, true, v.ActiveMode.DcBuses[0], bottle);
        aftController = new CargoFireController(v, false, v.ActiveMode.DcBuses[1], bottle);

        new MultiStateSwitch("Cargo fire test", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_FIRE_CARGO_TEST),
            SwitchMode.Standard, OnTestSwitchChanged, "Off", "Pushed");

        // The fault lamp is also bound to the push-to-test entity, so it responds to that input as
        // well as to GetDetectorFaultState.
        new IndicatorLamp("Cargo fire detector fault", "DETECTOR FAULT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_FIRE_CARGO_DETECTOR_FAULT),
            SwitchMode.Standard, GetDetectorFaultState).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_FIRE_CARGO_DETECTOR_FAULT_PTT), false);

        new IndicatorLamp("Cargo fire disch light", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_FIRE_CARGO_DISCH),
            SwitchMode.Standard, GetDischargeLightState);

        new MultiStateSwitch("Cargo fire disch", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_FIRE_CARGO_DISCH),
            SwitchMode.Standard, OnDischargeSwitchChanged, "Off", "Pushed");
    }
}
