/*
 * Adapts a flight data source and a set of per-aircraft subsystems into one object that serves
 * both the aircraft state and aircraft control interfaces. The private constructor stores the
 * simulation context and data source, builds radio datasets and subsystems that each receive this
 * adapter, and hooks the static command check to this instance. Many members fetch an object from
 * Module1.Invoke.Invoke by a fixed integer, cast it to a delegate type and call it with this
 * adapter, so their logic lives in what that call returns. The other members read or write the
 * IFlightDataSource held in innerAircraft, which Attach can swap at any time, so later reads
 * follow the newly attached source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    /// <summary>
    ///     An implementation of the GalbeRia 737 model.
    /// </summary>
    internal partial class AircraftAdapter : IAircraftState, IAircraftControls
    {
        /// <summary>
        ///     Constructs a new aircraft model
        /// </summary>
        /// <param name="simulator">The simulator area to use.</param>
        /// <param name="simConnect">The flight data source.</param>
        private AircraftAdapter(SimulationContext simulator, IFlightDataSource simConnect)
        {
            // Both references are stored before any subsystem is built, so they are already in
            // place if a subsystem constructor reads back through this adapter.
            _g9V8Vdd7PuszW7l675ApauY2cib = simulator;
            innerAircraft = simConnect;

            SwitchPosition = 2;

            // ApplyCheck is reached through the type name, so it is static and shared by all
            // adapters; each newly constructed adapter replaces the check with its own
            // CanApplyRequest.
            CommandRequest.ApplyCheck = new CommandRequest.ApplyCheckHandler(CanApplyRequest);
            // Airframe has to exist before LandingGear is built, because that constructor call
            // reads Airframe.Variants[0].
            Airframe = new AirframeData(this);

            // Make all the radio implementations
            foreach (BeldaLor.RadioIDEnum radio in Enum.GetValues(typeof(BeldaLor.RadioIDEnum)))
            {
                // Marker, ILS1 and ILS2 never get an entry, so reading RadioDatasets with the
                // indexer for those keys throws KeyNotFoundException.
                if (radio != BeldaLor.RadioIDEnum.Marker && radio != BeldaLor.RadioIDEnum.ILS1 && radio != BeldaLor.RadioIDEnum.ILS2)
                {
                    // Assigning through the indexer overwrites an existing entry, so an enum value
                    // that Enum.GetValues returns twice replaces its dataset instead of throwing.
                    RadioDatasets[radio] = RadioDataset.Create(this, radio);
                }
            }

            // Autopilot and Transponder take shared singleton instances, while the other
            // subsystems are created per adapter and given this adapter.
            Autopilot = AutopilotPanel.Instance;
            Clock = new AuralWarningSystem(this);
            Electrical = new ElectricalSystem(this);
            Fuel = new FuelSystem(this);
            Hydraulics = new HydraulicSystem(this);
            Pneumatics = new PneumaticSystem(this);
            Weather = new WeatherSystem(this);
            GroundHandling = new GroundHandlingSystem(this);
            Fmc = new FmcHost(this);
            Lighting = new LightingSystem(this);
            Throttle = new ThrottleSystem(this);
            Radio = new EngineFailures(this);
            Brakes = new BrakeSystem(this);
            Trim = new FlightControls(this);
            // The landing gear is tied to the first airframe variant; if Variants is empty, this
            // index throws and construction fails.
            LandingGear = new LandingGearSystem(this, Airframe.Variants[0]);
            Transponder = TransponderPanel.Instance;
            Flaps = new FlapSystem(this);
            Spoilers = new SpoilerSystem(this);
            Engines = new EngineSystem(this);
            Instruments = new InstrumentPanel(this);
            // Cabin is the only subsystem that also receives the simulation context directly.
            Cabin = new CabinSystem(simulator, this);

            // The flag is read once, at construction; if it is off, neither icing alert is
            // assigned here, so any code that uses them must allow for that.
            if (FailureFlags.Instance.IcingAlertsEnabled)
            {
                moderateIcingAlert = new WarningMessage("Moderate icing buildup in 5 minutes", null, new RepeatSchedule(new short[] { 30 }), "", "Icing", "Moderate in 5 minutes");
                severeIcingAlert = new WarningMessage("Severe icing buildup in 5 minutes", null, new RepeatSchedule(new short[] { 30 }), "", "Icing", "Severe in 5 minutes");
                // Subscribing stores delegates to this adapter inside each alert, so the alerts
                // keep a reference to it.
                moderateIcingAlert.Triggered += MarkNeedsRefresh;
                severeIcingAlert.Triggered += RequestRefresh;
            }
        }

        /// <summary>
        /// Like every member written in this form, this casts the object returned for its fixed
        /// index to the named delegate type and calls it; if that object is of another type, the
        /// cast throws InvalidCastException.
        /// </summary>
        public bool SetAutoFlag(bool enabled) => ((TestFlagHandler)(object)Module1.Invoke.Invoke(410))(this, enabled);

        /// <summary>
        /// The result comes from whatever data source is attached when the call is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIcingActive() => innerAircraft.IsCalibrated();

        /// <summary>
        /// The index selects the entry to change; how the index is bounds-checked is left to the
        /// resolved delegate.
        /// </summary>
        public void SetFlightPhaseLimit(int index, FlightPhase phase) => ((UpdateStateHandler)(object)Module1.Invoke.Invoke(411))(this, index, phase);

        public FlightPhase GetFlightPhase(int index) => ((FetchStateHandler)(object)Module1.Invoke.Invoke(412))(this, index);

        public void SetPhaseTarget(int index, FlightPhase phase) => ((PushStateHandler)(object)Module1.Invoke.Invoke(413))(this, index, phase);

        [ElementInfo("aircraft.fuel.left.amount.kg", "Amount of fuel in left tank in KG")]
        public double LeftFuelKg
        {
            // The getter and the setter each resolve their own delegate, under different indices,
            // so a read and a write can run entirely separate logic.
            get => ((ReadTotalHandler)(object)Module1.Invoke.Invoke(414))(this);
            set => ((SetTotalHandler)(object)Module1.Invoke.Invoke(415))(this, value);
        }

        [ElementInfo("aircraft.fuel.center.amount.kg", "Amount of fuel in center tank in KG")]
        public double CenterFuelKg
        {
            // Same split as LeftFuelKg: separate delegates handle the read and the write.
            get => ((ReadMeanHandler)(object)Module1.Invoke.Invoke(416))(this);
            set => ((SetMeanHandler)(object)Module1.Invoke.Invoke(417))(this, value);
        }

        [ElementInfo("aircraft.fuel.right.amount.kg", "Amount of fuel in right tank in KG")]
        public double RightFuelKg
        {
            // Same split as LeftFuelKg: separate delegates handle the read and the write.
            get => ((ReadPeakHandler)(object)Module1.Invoke.Invoke(418))(this);
            set => ((SetPeakHandler)(object)Module1.Invoke.Invoke(419))(this, value);
        }

        /// <summary>
        ///     Aircraft Radio SimDatasets (ID -> SimDataset)
        /// </summary>
        public Dictionary<BeldaLor.RadioIDEnum, RadioDataset> RadioDatasets = new Dictionary<BeldaLor.RadioIDEnum, RadioDataset>();

        /// <summary>
        /// The 160 entries equal the last value in switchGroupOffsets, so none of those offsets
        /// lies past the end of this array.
        /// </summary>
        public bool[] SwitchStates = new bool[160];

        public override FlightPhase GetCurrentPhase() => ((GetCurrentStateHandler)(object)Module1.Invoke.Invoke(420))(this);

        /// <summary>
        ///     Factory method for the Zenrevio interface.
        /// </summary>
        /// <param name="simulator">The simulator area</param>
        /// <param name="simConnect">The flight data source</param>
        public static AircraftAdapter Create(SimulationContext simulator, IFlightDataSource simConnect) => ((CreateFromHandler)(object)Module1.Invoke.Invoke(421))(simulator, simConnect);

        // Various values
        private DateTime lastLightUpdate = DateTime.MinValue;

        private int[] switchGroupOffsets = new[] { 16, 58, 112, 160 };

        /// <summary>
        /// The phase starts from the value 0 and keeps it until other code replaces it.
        /// </summary>
        private FlightPhase currentPhase = FlightPhase.FromValue(0d);

        /// <summary>
        /// All three slots start as null because nothing is assigned here.
        /// </summary>
        public FlightPhase?[] PhaseOverrides = new FlightPhase?[3];

        /// <summary>
        /// Both entries start false.
        /// </summary>
        public bool[] PairFlags = new bool[2];

        /// <summary>
        /// DateTime.MinValue stands in for a time that has not yet occurred, so the first
        /// comparison against the current time sees an interval far longer than any real one.
        /// </summary>
        private DateTime lastEventTime = DateTime.MinValue;

        private DateTime lastResetTime = DateTime.MinValue;
        /// <summary>
        /// Holds one timestamp per side; both entries start at DateTime.MinValue.
        /// </summary>
        private DateTime[] sideEventTimes = new[] { DateTime.MinValue, DateTime.MinValue };

        private string repositionAirportIcao = "";

        private string repositionRunwayId = "";
        private string weatherMetar = "";

        #region GalbeRia SDK

        /// <summary>
        /// This overload takes a platform rather than a data source; ResolveAircraftData below has
        /// the matching signature for turning one into an IFlightDataSource.
        /// </summary>
        public void Attach(SimulatorPlatform newSimConnect) => ((AttachHandler2)(object)Module1.Invoke.Invoke(422))(this, newSimConnect);

        private IFlightDataSource ResolveAircraftData(SimulatorPlatform newSimConnect) => ((ResolveHandler)(object)Module1.Invoke.Invoke(423))(this, newSimConnect);

        /// <summary>
        ///     True if the underlying simulator is connected
        /// </summary>
        [ElementInfo("simulator.connected", "True if the underlying simulator is connected")]
        public bool IsSimulatorConnected => innerAircraft.IsConnected;

        /// <summary>
        ///     The last error message from the data source.
        /// </summary>
        public string SimulatorStatusText
        { [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.StatusText; }

        /// <summary>
        /// Only innerAircraft is replaced; subsystems built in the constructor are not rebuilt, and
        /// every pass-through member reads from the new source at its next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Attach(IFlightDataSource newSimConnect) => innerAircraft = newSimConnect;

        /// <summary>
        /// Both flags are passed as given to the resolved delegate; PairFlags likewise has two
        /// entries.
        /// </summary>
        public void ConfigureSync(bool sync, bool useFL) => ((SetPairStateHandler)(object)Module1.Invoke.Invoke(424))(this, sync, useFL);

        public bool IsWarningActive() => ((IsRunningHandler)(object)Module1.Invoke.Invoke(425))(this);

        public override bool IsAirborne() => ((IsPausedHandler)(object)Module1.Invoke.Invoke(426))(this);

        /// <summary>
        /// The text comes from a shared catalog singleton and depends only on the code passed in,
        /// not on this adapter's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetStatusMessage(int code) => StatusMessageCatalog.Instance.GetStatusMessage(code);

        public override bool IsStopped() => ((IsStoppedHandler)(object)Module1.Invoke.Invoke(427))(this);

        /// <summary>
        /// Tank levels come from the FMC performance data rather than the data source, so they
        /// depend on Fmc, which the constructor assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] GetTankLevels() => Fmc.Performance.GetTankLevels();

        /// <summary>
        /// Uses the same FMC performance source as GetTankLevels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetTotalFuel() => Fmc.Performance.GetTotalFuel();

        /// <summary>
        /// The list is produced entirely by the resolved delegate.
        /// </summary>
        public override List<AircraftWarning> GetActiveWarnings() => ((GetItemsHandler)(object)Module1.Invoke.Invoke(428))(this);

        public bool IsAlertTriggered(int index) => ((HasItemHandler)(object)Module1.Invoke.Invoke(429))(this, index);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAircraftWeight() => innerAircraft.WindSpeed();

        [ElementInfo("aircraft.pitch", "Aircraft pitch")]
        public override double Pitch
        {
            // Pitch passes reads and writes straight through to the attached data source, keeping
            // no local copy.
            [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.AccelerationX();
            [MethodImpl(MethodImplOptions.NoInlining)] set => innerAircraft.AccelerationX(value);
        }

        [ElementInfo("aircraft.bank", "Aircraft bank")]
        public override double Bank
        {
            // Bank, like Pitch, passes reads and writes straight through to the attached data
            // source, keeping no local copy.
            [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.Bank();
            [MethodImpl(MethodImplOptions.NoInlining)] set => innerAircraft.Bank(value);
        }

        /// <summary>
        ///     True heading
        /// </summary>
        [ElementInfo("aircraft.heading.true", "Aircraft true heading")]
        public override double TrueHeading
        { [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.GroundSpeed(); }

        /// <summary>
        ///     Magnetic heading
        /// </summary>
        [ElementInfo("aircraft.heading.magnetic", "Aircraft magnetic heading")]
        public double MagneticHeading
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.Drag();
            [MethodImpl(MethodImplOptions.NoInlining)] set => innerAircraft.SetFlapTarget(value);
        }

        /// <summary>
        ///     The wing loading.
        /// </summary>
        [ElementInfo("aircraft.wingload", "Aircraft wing loading")]
        public double WingLoading
        { [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.Latitude(); }

        /// <summary>
        ///     The MAC in %.
        /// </summary>
        [ElementInfo("aircraft.balance.MAC", "Aircraft MAC in %")]
        public double MacPercent
        { [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.ServiceCeiling(); }

        /// <summary>
        ///     Magnetic variation at the aircraft's position
        /// </summary>
        [ElementInfo("aircraft.magnetic_variation", "Current magnetic variation at the aircraft position")]
        public double MagneticVariation
        { [MethodImpl(MethodImplOptions.NoInlining)] get => innerAircraft.Lift(); }

        #endregion GalbeRia SDK

        #region Exposed datarefs

        /// <summary>
        /// The per-engine properties below index [0] and [1] into this array, so it must hold at
        /// least two values or those reads throw IndexOutOfRangeException.
        /// </summary>
        public double[] GetEngineN1Values() => ((DoubleArrayGetterA)(object)Module1.Invoke.Invoke(430))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] GetAuxiliaryValues() => innerAircraft.GetAuxiliaryValues();

        /// <summary>
        ///     N1
        /// </summary>
        [ElementInfo("aircraft.engine1.N1", "Engine 1 N1")]
        public double Engine1N1
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineN1Values()[0]; }

        /// <summary>
        /// Every property read calls the getter again, so reading Engine1N1 and then Engine2N1 uses
        /// two separate fetches, which may not come from the same moment.
        /// </summary>
        [ElementInfo("aircraft.engine2.N1", "Engine 2 N1")]
        public double Engine2N1
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineN1Values()[1]; }

        /// <summary>
        ///     N2
        /// </summary>
        [ElementInfo("aircraft.engine1.N2", "Engine 1 N2")]
        public double Engine1N2
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineN2Values()[0]; }

        /// <summary>
        /// Like the N1 properties, this fetches the whole N2 array on each read and needs at least
        /// two entries.
        /// </summary>
        [ElementInfo("aircraft.engine2.N2", "Engine 2 N2")]
        public double Engine2N2
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineN2Values()[1]; }

        /// <summary>
        ///     EGT
        /// </summary>
        [ElementInfo("aircraft.engine1.EGT", "Engine 1 EGT")]
        public double Engine1Egt
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineEgtValues()[0]; }

        /// <summary>
        /// Fetches the whole EGT array on each read and needs at least two entries.
        /// </summary>
        [ElementInfo("aircraft.engine2.EGT", "Engine 2 EGT")]
        public double Engine2Egt
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineEgtValues()[1]; }

        /// <summary>
        ///     Fuel flow.
        /// </summary>
        [ElementInfo("aircraft.engine1.FF", "Engine 1 FF")]
        public double Engine1FuelFlow
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineFuelFlowValues()[0]; }

        /// <summary>
        /// Fetches the whole fuel flow array on each read and needs at least two entries.
        /// </summary>
        [ElementInfo("aircraft.engine2.FF", "Engine 2 FF")]
        public double Engine2FuelFlow
        { [MethodImpl(MethodImplOptions.NoInlining)] get => GetEngineFuelFlowValues()[1]; }

        public double[] GetEngineN2Values() => ((DoubleArrayGetterB)(object)Module1.Invoke.Invoke(431))(this);

        public double[] GetEngineEgtValues() => ((DoubleArrayGetterC)(object)Module1.Invoke.Invoke(432))(this);

        public double[] GetEngineOilValues() => ((DoubleArrayGetterD)(object)Module1.Invoke.Invoke(433))(this);

        /// <summary>
        /// The engine index and value are passed through as given; any range check is left to the
        /// resolved delegate.
        /// </summary>
        public void SetEngineValue(int engine, double val) => ((IndexedDoubleSetter)(object)Module1.Invoke.Invoke(434))(this, engine, val);

        public double[] GetEngineFuelFlowValues() => ((DoubleArrayGetterE)(object)Module1.Invoke.Invoke(435))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] GetFuelLoadRecords() => Brakes.FuelLoad.Records;

        public double[] GetSystemStates() => ((DoubleArrayGetterF)(object)Module1.Invoke.Invoke(436))(this);

        public double[] GetSystemLevels() => ((DoubleArrayGetterG)(object)Module1.Invoke.Invoke(437))(this);

        public double[] GetWheelValues() => ((DoubleArrayGetterH)(object)Module1.Invoke.Invoke(438))(this);

        public double[] GetAirDataValues() => ((DoubleArrayGetterI)(object)Module1.Invoke.Invoke(439))(this);

        /// <summary>
        /// The reset flag is passed through together with the index; what it changes is decided by
        /// the resolved delegate.
        /// </summary>
        public double GetSensorValue(int idx, bool reset) => ((DoubleIndexedFlagGetter)(object)Module1.Invoke.Invoke(440))(this, idx, reset);

        /// <summary>
        /// The constructor points the static CommandRequest.ApplyCheck at this method, so command
        /// requests are checked here.
        /// </summary>
        public bool CanApplyRequest(CommandRequest type) => ((ObjectCheck)(object)Module1.Invoke.Invoke(441))(this, type);

        /// <summary>
        /// Unlike Pitch and Bank, yaw is read-only and is computed by a resolved delegate rather
        /// than read directly from the data source.
        /// </summary>
        [ElementInfo("aircraft.yaw", "Aircraft yaw")]
        public double Yaw => ((DoubleGetterA)(object)Module1.Invoke.Invoke(442))(this);

        #endregion Exposed datarefs
    }
}
