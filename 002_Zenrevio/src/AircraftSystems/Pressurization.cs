/*
 * Models an aircraft cabin pressurization system and connects it to overhead and main-panel
 * hardware: the constructor creates switches, gauges, annunciators, actuators, alarm messages and
 * altitude inputs. Each of these reads or writes the simulation fields through delegates bound to
 * one shared CapturedState object, which points back to this instance and to the controller
 * system. Panel outputs therefore reflect whatever the fields hold when they are polled, and
 * switch changes land directly in the same fields. The nested HighAltitudeLanding wires up its own
 * latched switch, annunciators and INOP message against the aircraft's electrical system.
 */
using System;

namespace AircraftSystems
{
    internal partial class Pressurization : AircraftSystem
    {
        // Params
        private const double AltitudeOffset = 400d;
        /// <summary>
        /// Multiplying a pressure in pascals by this gives psi; for the standard 101325 Pa set in
        /// the constructor, 101325 × 0.000145037738 ≈ 14.70 psi.
        /// </summary>
        private const double PascalsToPsi = 0.000145037738;

        // ####################
        // Inputs
        // ####################
        private IRecordSource modeSwitch;
        /// <summary>
        /// Sensor inputs from the caller; the constructor registers entries 0 and 1, so the array
        /// needs at least two elements.
        /// </summary>
        private SensorData[] sensors;
        private int referenceTemperature = 293;

        // Memory
        [SimData] private double pressureRatio;
        /// <summary>
        /// Cabin vertical speed, shown on the Cabin VSI gauge after rounding to whole feet per
        /// minute.
        /// </summary>
        private double cabinAltitudeRate;
        [SimData] private double cabinAltitude;
        private double targetCabinAltitude;
        [SimData] private double outflowValve;
        public double CabinAltitudeRounded;
        [SimData] public double PressureDifferential;
        /// <summary>
        /// Last pressure reading kept between updates.
        /// </summary>
        private double previousPressure;

        /// <summary>
        /// Holds exactly the two dependency systems passed to the constructor, in argument order.
        /// </summary>
        private AircraftSystem[] dependentSystems;
        /// <summary>
        /// The same object that CapturedState.controller holds; both are set from controllerSystem
        /// in the constructor.
        /// </summary>
        private AircraftSystem controller;
        private AudioAlert cabinAltitudeAudio;
        /// <summary>
        /// Set to true by the horn cutout switch callback in CapturedState, whatever positions that
        /// callback receives.
        /// </summary>
        private bool hornCutoutPushed;

        /// <summary>
        /// Defaults are 100 for valveStep and 25000 for plannedCruiseAltitude.
        /// </summary>
        [SimData] private int valveStep = 100;
        [SimData] private int plannedCruiseAltitude = 25000;
        /// <summary>
        /// Index into the mode switch labels: 0 is Auto, 1 is Altn, 2 is Man.
        /// </summary>
        private int modeSwitchPosition;
        /// <summary>
        /// Index into the outflow valve switch labels: 0 is Off, 1 is Open, 2 is Close.
        /// </summary>
        [SimData] private int outflowSwitchPosition;
        [SimData] private int passOxySwitchPosition;
        /// <summary>
        /// Nullable, so it stays null until a landing altitude is recorded.
        /// </summary>
        private int? lastLandingAltitude;
        [SimData] private int flightAltitudeDisplayMode = 1;
        [SimData] private int landingAltitudeDisplayMode = 1;

        /// <summary>
        /// Latched flags for the AUTO FAIL, ALTN and OFF SCHED DESCENT conditions that the
        /// annunciators report.
        /// </summary>
        private bool autoFailLatched;
        private bool altnLatched;
        private bool offScheduleLatched;
        private bool resetController;

        private FlightPhase flightPhase;
        private MessageGroup airCondMessages;

        // Messages
        private AlarmMessage passengerOxygenMessage;
        private AlarmMessage pressureLossHigh;
        private AlarmMessage pressureLossLow;
        private AlarmMessage masterControllerFailure;
        private AlarmMessage alternateControllerFailure;

        // Switches
        private IRecordSource outflowValveSwitch;
        private IRecordSource hornCutoutSwitch;

        internal ControlInput flightAltitudeInput;
        internal ControlInput landingAltitudeInput;

        /// <summary>
        /// Starts at DateTime.MinValue, earlier than any real timestamp.
        /// </summary>
        private DateTime lastUpdateTime = DateTime.MinValue;
        private HighAltitudeLanding highAltitudeLanding;

        /// <summary>
        /// Exposed as an action control; the property only stores the flag in resetController and
        /// does no work when set.
        /// </summary>
        [ControlProperty("reset_controller", "Resets the pressure controller", IsAction = true, ModelType = typeof(AiModelDescriptor))]
        public bool ResetController
        {
            get
            {
                return resetController;
            }
            set
            {
                resetController = value;
            }
        }

        /// <summary>
        /// Converts the stored fraction to a percentage, e.g. a pressureRatio of 0.75 reads as 75.
        /// </summary>
        public double CabinPressureRatioPercent
        {
            get
            {
                return pressureRatio * 100d;
            }
        }

        // ####################
        // Constructor
        // ####################
        public Pressurization(AircraftAdapter adapter, SensorData[] sensorInputs, AircraftSystem firstDependency, AircraftSystem secondDependency, AircraftSystem controllerSystem) : base("Pressurization")
        {
            // Created first because every delegate passed to the panel objects below is a method
            // on this state object, and those methods reach the fields through its owner
            // reference.
            var state = new CapturedState();
            state.controller = controllerSystem;
            state.owner = this;
            dependentSystems = new AircraftSystem[] { firstDependency, secondDependency };
            controller = state.controller;
            AirframeModel airframe = adapter.Airframe;
            // 101325 Pa is standard sea-level atmospheric pressure, used here as the starting
            // static pressure.
            StaticPressure = 101325d;
            sensors = sensorInputs;

            // Registers the controller and the first two sensors as inputs; sensorInputs must hold
            // at least two entries or indexing throws.
            RegisterInput(state.controller);
            RegisterInput(sensorInputs[0]);
            RegisterInput(sensorInputs[1]);

            // The cabin altitude aural alert is active whenever
            // CapturedState.IsCabinAltitudeAudioActive returns true.
            cabinAltitudeAudio = new AudioAlert("Cabin alt audio", "altitude.wav", true, new AudioAlert.ActivationCondition(state.IsCabinAltitudeAudioActive), true, 1);

            // The high and low pressure loss messages share the same failure source and category
            // and differ only in severity and text; the actuators below mirror their IsActive
            // state.
            pressureLossHigh = new AlarmMessage("Pressure loss high", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "A hull leak causes a major pressure loss. Emergency descend should be performed.", "Depressurization", "Major", Array.Empty<RandomKind>());
            pressureLossLow = new AlarmMessage("Pressure loss low", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "A hull leak causes a minor pressure loss. Pressurization cannot be maintained at higher altitudes.", "Depressurization", "Minor", Array.Empty<RandomKind>());

            // No reference to these outputs is kept, so this class never reaches them again; they
            // read state only through their CapturedState delegates.
            new Actuator("Pressure loss high", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_PRESSURE_LOSS_HIGH), new Actuator.ActuatorCondition(state.IsPressureLossHighActive));
            new Actuator("Pressure loss low", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_PRESSURE_LOSS_LOW), new Actuator.ActuatorCondition(state.IsPressureLossLowActive));

            // Cabin altitude and pressure differential gauges take an extra scaling argument (1000
            // and 100) that the VSI and outflow valve gauges do not.
            new GaugeOutput("Cabin altitude", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_CABIN_ALT), 1000, "{0:0} Feet", new GaugeOutput.ValueSource(state.GetCabinAltitude), new int[] { 0, 10, 20, 25, 30, 50 });
            new GaugeOutput("Cabin VSI", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_CABIN_VSI), "{0:0} Feet/Min", new GaugeOutput.ValueSource(state.GetCabinVerticalSpeed), new int[] { -4000, -3000, -2000, -1000, -500, 0, 500, 1000, 2000, 3000, 4000 });
            new GaugeOutput("Outflow valve position", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_OUTFLOW_VALVE), "{0:0} %", new GaugeOutput.ValueSource(state.GetOutflowValvePosition), new int[] { 0, 50, 100 });
            new GaugeOutput("Pressure differential", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_PRESS_DIFF), 100, "{0:0.00} PSI", new GaugeOutput.ValueSource(state.GetPressureDifferential), new int[] { 0, 1, 2, 3, 8, 10 });

            masterControllerFailure = new AlarmMessage("Pressuration master controller", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "Master pressurization controller has failed. The system will utilize the alternate pressurization system.", "Pressurization controller", "Master", Array.Empty<RandomKind>());
            alternateControllerFailure = new AlarmMessage("Pressuration alternate controller", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "Alternate pressurization controller has failed. The system will utilize the alternate pressurization system.", "Pressurization controller", "Alternate", Array.Empty<RandomKind>());

            // Systems Channels
            modeSwitch = new SystemSwitch("Pressurization", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_PRESS_MODE), ControlGroup.Overhead, new SystemSwitch.SwitchValueSource(state.OnModeSwitchChanged), new string[] { "Auto", "Altn", "Man" });

            // All four pressurization annunciators report through master caution 0; MANUAL and
            // ALTN are green, while AUTO FAIL and OFF SCHED DESCENT belong to the AIR_COND warning
            // group.
            new Annunciator("Pressurization manual", "MANUAL", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_PRES_MANUAL), ControlGroup.Overhead, airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(state.GetManualLightState), BeldaLor.IndicatorColor.GREEN);
            new Annunciator("Pressurization auto fail", "AUTO FAIL", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_PRES_AUTO_FAIL), ControlGroup.Overhead, airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(state.GetAutoFailLightState), WarningManager.GetGroup(ZenreVio.warningGroupEnum.AIR_COND));
            new Annunciator("Pressurization altn", "ALTN", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_PRES_ALTN), ControlGroup.Overhead, airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(state.GetAltnLightState), BeldaLor.IndicatorColor.GREEN);
            new Annunciator("Off sched descent", "OFF SCHED DESCENT", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_PRES_OFFSCHED), ControlGroup.Overhead, airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(state.GetOffScheduleLightState), WarningManager.GetGroup(ZenreVio.warningGroupEnum.AIR_COND));
            // Display power comes from the controller's HasPower, while the dashed-out state comes
            // from the owner's IsDashedOut.
            new Actuator("Pressurisation display dashed out", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_PRESSURISATION_DASHED), new Actuator.ActuatorCondition(state.IsDisplayDashedOut));
            new Actuator("Pressurisation display power", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_PRESSURISATION_DISPLAY_POWER), new Actuator.ActuatorCondition(state.IsDisplayPowered));

            // Unlike the other switches, no value callback is given, so position changes of this
            // switch are not pushed into this class.
            outflowValveSwitch = new SystemSwitch("Outflow valve", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_OUTFLOW_VALVE), ControlGroup.Overhead, new string[] {
                "Off",
                "Open",
                "Close"
            });
            hornCutoutSwitch = new SystemSwitch("Alt horn cutout", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_ALT_HORN_CUTOUT), ControlGroup.Overhead, new SystemSwitch.SwitchValueSource(state.OnHornCutoutPushed), new string[] { "Off", "Pushed" });

            // Passenger oxygen deployment is represented by this message: the PASS OXY deployed
            // actuator mirrors its IsActive state.
            passengerOxygenMessage = new AlarmMessage("Passenger oxygen", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "Passenger oxygen masks have been deployed.", "Passenger oxygen", "Masks deployed", Array.Empty<RandomKind>());

            // Uses master caution 3 and the OVERHEAD warning group, unlike the other overhead
            // pressurization lights.
            new Annunciator("Pass oxy on", "PASS OXY ON", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_PASS_OXY_ON), ControlGroup.Overhead, airframe.MasterCautions[3], new Annunciator.IndicatorStateSource(state.GetPassOxyLightState), WarningManager.GetGroup(ZenreVio.warningGroupEnum.OVERHEAD));
            new Actuator("Pass oxy deployed", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_OH_PASS_OXY_DEPLOYED), new Actuator.ActuatorCondition(state.IsPassengerOxygenDeployed));

            new SystemSwitch("Pass oxygen", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_PASS_OXY), ControlGroup.Overhead, new SystemSwitch.SwitchValueSource(state.OnPassOxySwitchChanged), new string[] { "Normal", "On" });

            // Built after the pressurization panel items; it registers its own switch, lights and
            // INOP message in its constructor.
            highAltitudeLanding = new HighAltitudeLanding(adapter);

            // Created here and registered with the WarningManager after the main panel
            // annunciators.
            airCondMessages = new MessageGroup(WarningManager.GetGroup(ZenreVio.warningGroupEnum.AIR_COND), new MessageGroup.ActiveCondition(state.IsCabinAltitudeWarningActive));

            // Captain and first officer cabin altitude lights are separate red annunciators on
            // master caution 1, each with its own push-to-test switch.
            new Annunciator("Cabin altitude indicator", "CABIN ALTITUDE", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_MIP_CABIN_ALTITUDE), ControlGroup.MainPanel, adapter.Airframe.MasterCautions[1], new Annunciator.IndicatorStateSource(state.GetCabinAltitudeLightState), BeldaLor.IndicatorColor.RED).AddPushToTest(EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_MIP_CABIN_ALTITUDE_PTT), false);
            new Annunciator("Cabin altitude indicator FO", "CABIN ALTITUDE", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_MIP_CABIN_ALTITUDE_FO), ControlGroup.MainPanel, adapter.Airframe.MasterCautions[1], new Annunciator.IndicatorStateSource(state.GetCabinAltitudeFoLightState), BeldaLor.IndicatorColor.RED).AddPushToTest(EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_MIP_CABIN_ALTITUDE_FO_PTT), false);

            WarningManager.Instance.Register(airCondMessages);

            new NumericDisplayItem("Land alt", EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_OH_LAND_ALT), ControlGroup.Overhead, new NumericDisplayItem.ValueProvider(state.GetLandingAltitude), 0d);
            new NumericDisplayItem("Cruise alt", EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_OH_FLIGHT_ALT), ControlGroup.Overhead, new NumericDisplayItem.ValueProvider(state.GetFlightAltitude), 0d);

            // Flight altitude accepts -1000 to 42000 ft, filtered by LimitFlightAltitude on this
            // instance rather than on CapturedState, and starts at 10000.
            flightAltitudeInput = new ControlInput("Flight alt in", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.V_OH_FLTALT), -1000, 42000, false, new ControlInput.ValueLimiter(LimitFlightAltitude), EntityLookup.Get(ObdeTro.GlobalEntityEnum.E_FLIGHTALT));
            flightAltitudeInput.SetValue(10000, false);
            // Landing altitude accepts -1000 to 14000 ft, filtered by LimitLandingAltitude, and
            // starts at 100.
            landingAltitudeInput = new ControlInput("Land alt in", ControlGroup.Overhead, EntityLookup.Get(ObdeTro.GlobalEntityEnum.V_OH_LANDALT), -1000, 14000, false, new ControlInput.ValueLimiter(LimitLandingAltitude), EntityLookup.Get(ObdeTro.GlobalEntityEnum.E_LANDALT));
            landingAltitudeInput.SetValue(100, false);
        }

        private partial class HighAltitudeLanding
        {
            private AircraftAdapter adapter;
            private AircraftSystem powerSource;
            private AlarmMessage inopMessage;
            private LatchedSwitch latchSwitch;
            /// <summary>
            /// Defaults to 10000 and is exposed read-only through LandingAltitudeLimit.
            /// </summary>
            private int landingAltitudeLimit = 10000;

            internal int LandingAltitudeLimit
            {
                get
                {
                    return landingAltitudeLimit;
                }
            }

            internal HighAltitudeLanding(AircraftAdapter aircraft)
            {
                adapter = aircraft;
                // The electrical system is taken as the power source for this mode.
                powerSource = aircraft.Airframe.ElectricalSystem;
                inopMessage = new AlarmMessage("High Altitude Landing INOP", (BeldaLor.GlobalEntityId)null, new FailureSource(new short[] { 36 }), "High Altitude Landing not available", "High Altitude Landing", "INOP", Array.Empty<RandomKind>());
                // Latch changes arrive as a bool through OnLatchChanged.
                latchSwitch = new LatchedSwitch("HIGH ALT LDG", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_HIGH_ALT_LDG), EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_HIGH_ALT_LDG_LATCH), ControlGroup.Overhead, new Action<bool>(OnLatchChanged));
                // The ON light is white and the INOP light is yellow; both use master caution 0.
                new Annunciator("HIGH ALT LDG ON", "ON", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_HIGH_ALT_LDG_ON), ControlGroup.Overhead, aircraft.Airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(GetOnLightState), BeldaLor.IndicatorColor.WHITE);
                new Annunciator("HIGH ALT LDG INOP", "INOP", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_HIGH_ALT_LDG_INOP), ControlGroup.Overhead, aircraft.Airframe.MasterCautions[0], new Annunciator.IndicatorStateSource(GetInopLightState), BeldaLor.IndicatorColor.YELLOW);
            }
        }

        private sealed partial class CapturedState
        {
            public Pressurization owner;
            /// <summary>
            /// Assigned from controllerSystem before any delegate is created, so IsDisplayPowered
            /// can use it without going through owner.
            /// </summary>
            public AircraftSystem controller;

            internal bool IsPressureLossHighActive()
            {
                return owner.pressureLossHigh.IsActive;
            }

            internal bool IsPressureLossLowActive()
            {
                return owner.pressureLossLow.IsActive;
            }

            internal double GetCabinVerticalSpeed()
            {
                // Math.Round uses banker's rounding by default: 2.5 becomes 2 and 3.5 becomes 4;
                // 1234.6 ft/min shows as 1235.
                return Math.Round(owner.cabinAltitudeRate);
            }

            internal double GetPressureDifferential()
            {
                return owner.PressureDifferential;
            }

            internal bool IsDisplayDashedOut()
            {
                // Mirrors the owner's IsDashedOut so the dashed-out actuator tracks it.
                return owner.IsDashedOut;
            }

            internal bool IsDisplayPowered()
            {
                return controller.HasPower();
            }

            /// <summary>
            /// Both position arguments are ignored, so any call sets the flag.
            /// </summary>
            internal void OnHornCutoutPushed(int position, int previousPosition)
            {
                owner.hornCutoutPushed = true;
            }

            internal bool IsPassengerOxygenDeployed()
            {
                // Reports the passenger oxygen message's IsActive state, which drives the deployed
                // actuator.
                return owner.passengerOxygenMessage.IsActive;
            }
        }

        /// <summary>
        /// Numbered 0 to 5 in order from Ground to Landing.
        /// </summary>
        private enum FlightPhase
        {
            Ground = 0,
            Takeoff = 1,
            Climb = 2,
            Cruise = 3,
            Descend = 4,
            Landing = 5
        }
    }
}
