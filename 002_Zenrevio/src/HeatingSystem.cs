/*
 * Builds the model for probe, pitot, vane, temperature-probe and window heating once at
 * construction, then exposes a TAT reading and a heating status. The constructor creates the
 * overhead switches and their phase presets, then wires each HeatingElementMonitor to a
 * controlling switch, a transfer bus and an electrical node: side A items use TransferBuses[0] and
 * side B items use TransferBuses[1]. All four WindowHeatSystem objects share one window heat test
 * switch. IsHeatingActive and the TatProbe's test state, temperature and close step are read
 * through delegates looked up in Module1.Invoke by numeric key, and their exceptions propagate
 * unchanged.
 */
using ObdeTro;
using PSXComponents;
using System.Runtime.CompilerServices;
using AlteLin;

class HeatingSystem : LabeledItem
{
    Aircraft aircraft;
    MultiStateSwitch probeHeatA;
    MultiStateSwitch probeHeatB;
    /// <summary>
    /// Only three monitors are kept in fields; the other four are created in the constructor
    /// without a stored reference.
    /// </summary>
    HeatingElementMonitor captPitotHeat;
    HeatingElementMonitor foPitotHeat;
    HeatingElementMonitor auxPitotHeat;

    /// <summary>
    /// TatTemperature dereferences this directly, so it must already be assigned, as the
    /// constructor does near its end, before that property is read.
    /// </summary>
    internal HeatingSystem.TatProbe tatProbe;
    public WingAntiIceSystem alphaVaneController;
    public OverheatMonitor overheatMonitor;

    /// <summary>
    /// Forwards to TatProbe.Temperature, which is itself read through a keyed delegate.
    /// </summary>
    public double TatTemperature
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return tatProbe.Temperature;
        }
    }

    public HeatingSystem(Aircraft aircraft)
        : base("Heating")
    {
        this.aircraft = aircraft;
        // Every bus and node used below comes from this one ElectricalSystem2, taken once from
        // aircraft.ActiveMode.
        ElectricalSystem2 electrical = aircraft.ActiveMode;

        // Each probe heat switch has two positions, Off and On, and controls one side's group of
        // four heaters below.
        probeHeatA = new MultiStateSwitch(
            "Probe heat A", 
            EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PROBE_HEAT_A),
            SwitchPanel.Overhead,
            "Off", "On");
        probeHeatB = new MultiStateSwitch(
            "Probe heat B", 
            EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_PROBE_HEAT_B),
            SwitchPanel.Overhead,
            "Off", "On");
        // Both probe heat switches get the same phase presets, so moving to either phase sets A
        // and B alike.
        IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, probeHeatA, 0);
        IndicatorBus.SetPhasePosition(AircraftPhase.Ready, probeHeatA, 1);
        IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, probeHeatB, 0);
        IndicatorBus.SetPhasePosition(AircraftPhase.Ready, probeHeatB, 1);

        // One three-position test switch, shared by all four WindowHeatSystem objects created
        // below.
        SwitchBase windowHeatTest = new MultiStateSwitch(
            "Window heat test", 
            EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_WINDOW_HEAT_TEST),
            SwitchPanel.Overhead,
            "Center", "OVHT", "PWR TEST");

        // Captain pitot heat is the only side A element on Nodes[1]; the other three side A
        // elements use Nodes[4]. The final argument is true for every element switched by
        // probeHeatA and false for every one switched by probeHeatB.
        captPitotHeat = new HeatingElementMonitor
            ("Capt Pitot Heat",
            "CAPT PITOT",
            GlobalEntityEnum.I_OH_CAPT_PITOT, 
            probeHeatA,
            electrical.TransferBuses[0],
            electrical.Nodes[1], true);
        // Created without being stored; the constructor keeps no reference to it.
        new HeatingElementMonitor
            ("Alpha Vane Heat L",
            "L ALPHA\nVANE",
            GlobalEntityEnum.I_OH_ALPHA_VANE1,
            probeHeatA,
            electrical.TransferBuses[0],
            electrical.Nodes[4], true);
        new HeatingElementMonitor
            ("Elev pitot Heat L",
            "L ELEV\nPITOT",
            GlobalEntityEnum.I_OH_ELEV_PITOT1,
            probeHeatA,
            electrical.TransferBuses[0],
            electrical.Nodes[4], true);
        new HeatingElementMonitor(
            "tempProbe Heat",
            "TEMP PROBE",
            GlobalEntityEnum.I_OH_TEMP_PROBE,
            probeHeatA,
            electrical.TransferBuses[0],
            electrical.Nodes[4], true);
        // All four side B elements share probeHeatB, TransferBuses[1] and Nodes[3].
        foPitotHeat = new HeatingElementMonitor
            ("Copilot Pitot Heat",
            "F/O PITOT",
            GlobalEntityEnum.I_OH_CO_PITOT,
            probeHeatB,
            electrical.TransferBuses[1],
            electrical.Nodes[3], false);
        new HeatingElementMonitor
            ("Alpha Vane Heat R",
            "R ALPHA\nVANE",
            GlobalEntityEnum.I_OH_ALPHA_VANE2,
            probeHeatB,
            electrical.TransferBuses[1],
            electrical.Nodes[3], false);
        new HeatingElementMonitor
            ("Elev pitot Heat R",
            "R ELEV\nPITOT",
            GlobalEntityEnum.I_OH_ELEV_PITOT2,
            probeHeatB,
            electrical.TransferBuses[1],
            electrical.Nodes[3], false);
        auxPitotHeat = new HeatingElementMonitor(
            "auxPitot Heat",
            "AUX PITOT",
            GlobalEntityEnum.I_OH_AUX_PITOT,
            probeHeatB,
            electrical.TransferBuses[1],
            electrical.Nodes[3], false);
        // The window buses cross over: Side L and FWD R use TransferBuses[1] with last argument 4,
        // while FWD L and Side R use TransferBuses[0] with 3.
        new WindowHeatSystem("Side L", GlobalEntityEnum.S_OH_WINDOW_HEAT_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_SL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SL, electrical.TransferBuses[1], aircraft, windowHeatTest, 4);
        new WindowHeatSystem("FWD L", GlobalEntityEnum.S_OH_WINDOW_HEAT_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_FL, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FL, electrical.TransferBuses[0], aircraft, windowHeatTest, 3);
        new WindowHeatSystem("Side R", GlobalEntityEnum.S_OH_WINDOW_HEAT_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_SR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_SR, electrical.TransferBuses[0], aircraft, windowHeatTest, 3);
        new WindowHeatSystem("FWD R", GlobalEntityEnum.S_OH_WINDOW_HEAT_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OFF_FR, GlobalEntityEnum.I_OH_WINDOW_HEAT_OVT_FR, electrical.TransferBuses[1], aircraft, windowHeatTest, 4);

        // The TAT probe takes TransferBuses[0], the same bus as the side A heaters.
        tatProbe = new HeatingSystem.TatProbe(aircraft, electrical.TransferBuses[0]);
        alphaVaneController = new WingAntiIceSystem(aircraft);
        overheatMonitor = new OverheatMonitor(aircraft);
    }

    public bool IsHeatingActive()
    {
        try
        {
            // Same keyed lookup as the alert classes; the delegate receives this HeatingSystem.
            return ((HeatingGetter)Module1.Invoke.Invoke(3115)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Element holding the aircraft, its own TAT test switch, a temperature field and the power
    /// source passed in; its public reads and its close step all go through keyed delegates.
    /// </summary>
    internal class TatProbe : Element
    {
        Aircraft aircraft;
        SwitchBase tatTestSwitch;
        private double temperature;
        private Element powerSource;

        public bool IsTestPushed
        {
            get
            {
                try
                {
                    // Reads the test state through a delegate, not by querying tatTestSwitch
                    // directly.
                    return ((TestPushedGetter)Module1.Invoke.Invoke(3116)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public double Temperature
        {
            get
            {
                try
                {
                    // The backing field is private, and this getter returns the delegate's result
                    // rather than the field itself.
                    return ((TemperatureGetter)Module1.Invoke.Invoke(3117)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public TatProbe(Aircraft aircraft, Element powerSource)
            : base("TAT Probe")
        {
            this.aircraft = aircraft;
            this.powerSource = powerSource;
            // Each TatProbe creates its own two-position TAT test switch, labelled Off and Pushed.
            tatTestSwitch = new MultiStateSwitch("TAT test", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_TAT_TEST), SwitchPanel.Overhead, "Off", "Pushed");
        }

        /// <summary>
        /// Overrides Element's close hook; it hands this probe to a TestApplier delegate and
        /// returns nothing.
        /// </summary>
        override public void OnClose()
        {
            try
            {
                ((TestApplier)Module1.Invoke.Invoke(3118)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each delegate takes the probe as its argument, matching the getter or close step that
        /// casts to it.
        /// </summary>
        private delegate bool TestPushedGetter(HeatingSystem.TatProbe probe);
        private delegate double TemperatureGetter(HeatingSystem.TatProbe probe);
        private delegate void TestApplier(HeatingSystem.TatProbe probe);
    }

    /// <summary>
    /// Delegate shape used by IsHeatingActive to cast the looked-up object.
    /// </summary>
    private delegate bool HeatingGetter(HeatingSystem heating);
}
