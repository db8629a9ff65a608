/*
 * Builds the simulator's miscellaneous cockpit panel by creating many elements (indicators, gates,
 * switches, gauges and audio) whose state queries are delegates. Those delegates are bound to a
 * shared PanelContext that wraps the aircraft, to a PanelState that holds the switches other
 * callbacks read, or to small per-element objects. Feature flags choose between alternative
 * wirings: circuit breakers or bare power sources, SMYD indicators or stick-shaker gates, and
 * optional sim-control switches. Most elements are created without keeping a reference; only a few
 * are stored in the public fields.
 */
using ObdeTro;
using static ObdeTro.GlobalEntityEnum;

namespace ZenreVio
{
    partial class Misc : LabeledItem
    {
        public DoorSystem TransportDelayPanel;
        public CabinSignSet OverheadLights;
        public DeuPanel CoolingPanel;
        public SpdRefControl WarningLights;
        public N1SetPanel N1Set;
        public AuxiliaryPanel AuxPanel;
        public TelemetryRecorder Visibility;
        public TimedIndicator EquipCoolingSupply;
        public TimedIndicator EquipCoolingExhaust;
        public IsfdPanel ChronoPanel;
        /// <summary>
        /// Holds two Wiper objects, the first built with true and the second with false.
        /// </summary>
        public Wiper[] TestSwitches;

        /// <summary>
        /// Wires every element to the given aircraft. Nothing in this constructor reads an
        /// element's state; that happens later, when the delegates are invoked.
        /// </summary>
        public Misc(Aircraft sim) : base("Misc")
        {
            // Instance methods of this object serve as state-query delegates, so each such
            // delegate reads the aircraft passed in here.
            PanelContext context = new PanelContext();
            context.Owner = sim;
            // Fields of state are filled step by step below. Each one has to be set before a
            // delegate that reads it is first invoked.
            PanelState state = new PanelState();
            state.Context = context;
            PropertyMetaAttribute.Register(null, this);
            Visibility = TelemetryRecorder.Current;
            new GroundCallAlert();
            new EltIndicator(sim);
            OverheadLights = new CabinSignSet(sim);
            // Both cooling indicators use PowerSources[1], but in different argument positions:
            // second here and third for the exhaust indicator.
            EquipCoolingSupply = new TimedIndicator(sim, "Equip cooling supply", S_OH_EQUIP_COOLING_SUPPLY, I_OH_EQUIP_COOLING_SUPPLY,
                sim.ActiveMode.PowerSources[1], sim.ActiveMode.PowerSources[0]);
            EquipCoolingExhaust = new TimedIndicator(sim, "Equip cooling exhaust", S_OH_EQUIP_COOLING_EXHAUST, I_OH_EQUIP_COOLING_EXHAUST,
                sim.ActiveMode.ExhaustPowerSource, sim.ActiveMode.PowerSources[1]);
            TransportDelayPanel = new DoorSystem(sim);
            // The transport-delay entities are configured only when this module flag is set. The
            // stick-shaker choice below checks a flag of the same name on StartupHook.Instance4
            // instead.
            if (StatefulFeatureModule.Instance.GearAuralEnabled)
            {
                PanelController2.ConfigureEntities(
                    EntityResolver.ToEntityId(S_QTG_TRANSPORT_DELAY_MODE_CONTROL),
                    EntityResolver.ToEntityId(S_QTG_TRANSPORT_DELAY_TRIGGER),
                    EntityResolver.ToEntityId(I_QTG_TRANSPORT_DELAY_ARMED),
                    EntityResolver.ToEntityId(I_QTG_TRANSPORT_DELAY_TRIGGERED));
            }
            new FlightRecorderSwitch(sim);
            new VoiceRecorderSwitch(sim);
            // The two StallTest objects are created with true and false. They go to the left and
            // right SMYD indicators respectively.
            state.OnState = new StallTest(true);
            state.OffState = new StallTest(false);
            // When the flag is set, the left shaker feed is a circuit breaker built on the left
            // shaker power source. Otherwise the power source itself is stored, so the field is an
            // Element either way.
            state.StickShakerLeft = StartupHook.Instance4.GearAuralEnabled
                ? CircuitBreaker.Create("Stick Shaker Left", EntityResolver.ToEntityId(CB_P18_2_E4_STICKSHAKER_LEFT), 2d, "P18-2 E4",
                    sim.ActiveMode.LeftShakerPowerSource, false, EntityResolver.ToEntityId(B_CB_P18_2_E4_STICKSHAKER_LEFT), null, true)
                : sim.ActiveMode.LeftShakerPowerSource;
            // Mirrors the left side but uses the second entry of RightShakerPowerSources.
            state.StickShakerRight = StartupHook.Instance4.GearAuralEnabled
                ? CircuitBreaker.Create("Stick Shaker Right", EntityResolver.ToEntityId(CB_P6_1_B6_STICKSHAKER_RIGHT), 2d, "P6-1 B6",
                    sim.ActiveMode.RightShakerPowerSources[1], false, EntityResolver.ToEntityId(B_CB_P6_1_B6_STICKSHAKER_RIGHT), null, true)
                : sim.ActiveMode.RightShakerPowerSources[1];
            // Exactly one of two paths runs: two SMYD indicators or two stick-shaker gates.
            if (AircraftOptions.FeatureFlags.SmydStickShaker)
            {
                // Each SMYD indicator gets the raw power source in an array plus the possibly
                // breaker-wrapped element. The left indicator is passed true and OnState; the
                // right one is passed false and OffState.
                new SmydIndicator(sim, true, new Element[] { sim.ActiveMode.LeftShakerPowerSource }, state.StickShakerLeft, state.OnState);
                new SmydIndicator(sim, false, new Element[] { sim.ActiveMode.RightShakerPowerSources[1] }, state.StickShakerRight, state.OffState);
            }
            else
            {
                // One handler starts with IsEnabled false and backs both gates, so the captain and
                // F/O gates share its state and its PanelState.
                StickShakerHandler stickShaker = new StickShakerHandler();
                stickShaker.Panel = state;
                stickShaker.IsEnabled = false;
                new GateElement("Stick shaker", ElementCategory.General, EntityResolver.ToEntityId(B_STICKSHAKER),
                    new GateElement.GateStateQuery(stickShaker.IsStickShakerActive));
                new GateElement("Stick shaker F/O", ElementCategory.General, EntityResolver.ToEntityId(B_STICKSHAKER_FO),
                    new GateElement.GateStateQuery(stickShaker.IsStickShakerFoActive));
            }

            // Both Mach test switches are stored in state, so PanelState callbacks can read them.
            // Each has two positions, Off and Pushed.
            state.MachWarningTest1 = new MultiStateSwitch("Mach Airspeed warning test no1", EntityResolver.ToEntityId(S_OH_MACH_WARNING_TEST_1),
                ElementCategory.General, new string[] { "Off", "Pushed" });
            state.MachWarningTest2 = new MultiStateSwitch("Mach Airspeed warning test no2", EntityResolver.ToEntityId(S_OH_MACH_WARNING_TEST_2),
                ElementCategory.General, new string[] { "Off", "Pushed" });

            // The clacker's activation test is a PanelState method, so it has access to every
            // state field set here.
            new AudioElement("Overspeed", "Clacker.wav", true, new AudioElement.ActivationTest(state.IsOverspeedClacker), true, 1);

            // Creates 20 input/output pairs. Each iteration makes its own UserSwitchState, so
            // every gate's delegate reads only its own switch. For n = 4, the loop creates the
            // switch "User 5 in" and the gate "User 5 out" bound to B_USER_5. Only the output gate
            // gets an entity id.
            for (int n = 0; n < 20; n++)
            {
                UserSwitchState userin = new UserSwitchState();
                userin.Switch = new MultiStateSwitch($"User {n + 1} in", ElementCategory.General, new string[] { "Off", "On" });
                new GateElement($"User {n + 1} out", ElementCategory.General, EntityResolver.ToEntityId(new GlobalEntityEnum[] {
                    B_USER_1, B_USER_2, B_USER_3, B_USER_4, B_USER_5,
                    B_USER_6, B_USER_7, B_USER_8, B_USER_9, B_USER_10,
                    B_USER_11, B_USER_12, B_USER_13, B_USER_14, B_USER_15,
                    B_USER_16, B_USER_17, B_USER_18, B_USER_19, B_USER_20
                }[n]), new GateElement.GateStateQuery(userin.IsUserSwitchOn));
            }

            // The ISFD panel is powered from ChronoPowerSource and is kept in ChronoPanel.
            ChronoPanel = new IsfdPanel(sim, sim.ActiveMode.ChronoPowerSource);
            new LedDevicePanel(sim);
            // These four lamps have no entity id; their states come from PanelContext getters.
            new IndicatorLamp("Start valve open left", ElementCategory.Indicators,
                new IndicatorLamp.IndicatorStateGetter(context.GetStartValveOpenLeftState));
            new IndicatorLamp("Start valve open right", ElementCategory.Indicators,
                new IndicatorLamp.IndicatorStateGetter(context.GetStartValveOpenRightState));
            new IndicatorLamp("Low oil pressure left", ElementCategory.Indicators,
                new IndicatorLamp.IndicatorStateGetter(context.GetLowOilPressureLeftState));
            new IndicatorLamp("Low oil pressure right", ElementCategory.Indicators,
                new IndicatorLamp.IndicatorStateGetter(context.GetLowOilPressureRightState));
            CoolingPanel = new DeuPanel(sim);
            // Both takeoff-config lamps are red and use the second TakeoffConfigPowerSources
            // entry. Each is then bound to its own push-to-test switch entity, with false as the
            // second argument.
            new IndicatorLamp("Takeoff config", "TAKEOFF CONFIG", EntityResolver.ToEntityId(I_MIP_TAKEOFF_CONFIG), ElementCategory.Indicators,
                sim.ActiveMode.TakeoffConfigPowerSources[1], new IndicatorLamp.IndicatorStateGetter(context.GetTakeoffConfigState),
                BeldaLor.IndicatorColor.RED).BindEntity(EntityResolver.ToEntityId(S_MIP_TAKEOFF_CONFIG_PTT), false);
            new IndicatorLamp("Takeoff config FO", "TAKEOFF CONFIG", EntityResolver.ToEntityId(I_MIP_TAKEOFF_CONFIG_FO), ElementCategory.Indicators,
                sim.ActiveMode.TakeoffConfigPowerSources[1], new IndicatorLamp.IndicatorStateGetter(context.GetTakeoffConfigFoState),
                BeldaLor.IndicatorColor.RED).BindEntity(EntityResolver.ToEntityId(S_MIP_TAKEOFF_CONFIG_FO_PTT), false);
            WarningLights = new SpdRefControl();
            N1Set = new N1SetPanel();
            AuxPanel = new AuxiliaryPanel();

            // The FlightFreeze switch is kept in state. Its toggle's handler is a PanelState
            // method, so the toggle's handler can reach the stored switch.
            state.FlightFreeze = new MultiStateSwitch("Flight freeze", ElementCategory.General,
                new MultiStateSwitch.StateChangedHandler(context.SetFlightFreeze), new string[] { "Off", "On" });
            new MultiStateSwitch("Flight freeze toggle", ElementCategory.General,
                new MultiStateSwitch.StateChangedHandler(state.SetFlightFreezeToggle), new string[] { "Normal", "Pushed" });
            new IndicatorLamp("Pause indicator", ElementCategory.General,
                new IndicatorLamp.IndicatorStateGetter(context.GetPauseIndicatorState));
            // Pause follows the same pattern as flight freeze: the switch is stored in state, and
            // the toggle's handler lives on PanelState.
            state.Pause = new MultiStateSwitch("Pause", ElementCategory.General,
                new MultiStateSwitch.StateChangedHandler(context.SetPause), new string[] { "Off", "On" });
            new MultiStateSwitch("Pause toggle", ElementCategory.General,
                new MultiStateSwitch.StateChangedHandler(state.SetPauseToggle), new string[] { "Normal", "Pushed" });
            // The ground power and viewpoint switches exist only when this feature flag is on.
            // Their handlers go to PanelContext.
            if (AircraftOptions.FeatureFlags.SimControlSwitches)
            {
                new MultiStateSwitch("Ground power available", ElementCategory.General,
                    new MultiStateSwitch.StateChangedHandler(context.SetGroundPowerAvailable), new string[] { "Off", "Available" });
                new MultiStateSwitch("ViewPoint Captain", ElementCategory.General,
                    new MultiStateSwitch.StateChangedHandler(context.SetViewPointCaptain), new string[] { "Normal", "Pushed" });
                new MultiStateSwitch("ViewPoint Center", ElementCategory.General,
                    new MultiStateSwitch.StateChangedHandler(context.SetViewPointCenter), new string[] { "Normal", "Pushed" });
                new MultiStateSwitch("ViewPoint First Officer", ElementCategory.General,
                    new MultiStateSwitch.StateChangedHandler(context.SetViewPointFirstOfficer), new string[] { "Normal", "Pushed" });
            }

            // The "{0:0}" format shows no decimals, so a heading of 123.6 is displayed as "124".
            new GaugeElement("Wet compass", ElementCategory.Indicators, EntityResolver.ToEntityId(G_MIP_WET_COMPASS), "{0:0}",
                new GaugeElement.ValueGetter(context.GetWetCompassHeading), new int[] { 0, 90, 180, 270 });
            new GateElement(
                "Ground gate",
                ElementCategory.General,
                EntityResolver.ToEntityId(B_GROUND_GATE),
                new GateElement.GateStateQuery(context.IsGroundGateOpen)
            );
            new GateElement("Nosewheel rotating", ElementCategory.General, EntityResolver.ToEntityId(B_NOSEWHEEL_ROTATING),
                new GateElement.GateStateQuery(context.IsNosewheelRotating));
            //gears
            state.GearHandleOverride = new MultiStateSwitch("Gear handle lock override", EntityResolver.ToEntityId(S_MIP_GEAR_OVERRIDE),
                ElementCategory.Indicators, new string[] { "Normal", "Override" });
            // This gate's query is a PanelState method, so it can read the GearHandleOverride
            // switch stored just above.
            new GateElement("Gear handle release solenoid", ElementCategory.General, EntityResolver.ToEntityId(B_GEAR_HANDLE_RELEASE),
                new GateElement.GateStateQuery(state.IsGearHandleReleased));
            new GateElement("Braking", ElementCategory.General, EntityResolver.ToEntityId(B_BRAKING),
                new GateElement.GateStateQuery(context.IsBraking));
            // The ??= pattern creates each shared delegate on the first construction and stores it
            // in a static field. Later Misc instances reuse that same delegate, which is bound to
            // SharedCallbacks.Instance rather than to this aircraft.
            new GateElement("Speedbrake extended in air", ElementCategory.General, EntityResolver.ToEntityId(B_SPEED_BRAKE_AIR),
                SharedCallbacks.SpeedbrakeAirIndicator ?? (SharedCallbacks.SpeedbrakeAirIndicator =
                new GateElement.GateStateQuery(SharedCallbacks.Instance.IsSpeedbrakeAirExtended)));
            new GateElement("Speedbrake extended", ElementCategory.General, EntityResolver.ToEntityId(B_SPEED_BRAKE),
                SharedCallbacks.SpeedbrakeIndicator ?? (SharedCallbacks.SpeedbrakeIndicator =
                new GateElement.GateStateQuery(SharedCallbacks.Instance.IsSpeedbrakeExtended)));
            new GateElement("Gear wind", ElementCategory.General, EntityResolver.ToEntityId(B_GEAR_WIND),
                SharedCallbacks.GearWindIndicator ?? (SharedCallbacks.GearWindIndicator =
                new GateElement.GateStateQuery(SharedCallbacks.Instance.IsGearWindActive)));
            // The radio altitude value comes from the cached shared getter. The final argument is
            // 0d.
            new NumericalField("Radio altitude", EntityResolver.ToEntityId(N_RADIO_ALTITUDE), ElementCategory.General,
                SharedCallbacks.RadioAltitudeIndicator ?? (SharedCallbacks.RadioAltitudeIndicator =
                new NumericalField.BaseFactorGetter(SharedCallbacks.Instance.GetRadioAltitude)), 0d);
            // Makes nine flap gates. Index n selects both the setting and the entity: n = 0 gives
            // "Flap gate up" on B_FLAP_0, and n = 6 gives "Flap gate 25" on B_FLAP_25.
            // FlapGateState stores n, not the setting.
            for (int n = 0; n < 9; n++)
            {
                FlapGateState flapGate = new FlapGateState();
                flapGate.FlapIndex = n;
                int flap = new int[] { 0, 1, 2, 5, 10, 15, 25, 30, 40 }[n];
                GlobalEntityEnum[] flap_gate_id = new[]
                {
                    B_FLAP_0, B_FLAP_1, B_FLAP_2, B_FLAP_5, B_FLAP_10, B_FLAP_15, B_FLAP_25, B_FLAP_30, B_FLAP_40
                };
                new GateElement($"Flap gate {(flap == 0 ? "up": flap.ToString())}", ElementCategory.Flaps,
                    EntityResolver.ToEntityId(flap_gate_id[n]), new GateElement.GateStateQuery(flapGate.IsFlapGateActive));
            }
            //attitude flags
            new GateElement("IRS 1 attitude", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS1_ATTITUDE), irsAlign(0, IRSAlignType.HasAtt));
            new GateElement("IRS 1 heading", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS1_HEADING), irsAlign(0, IRSAlignType.HasHeading));
            new GateElement("IRS 1 position", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS1_POSITION), irsAlign(0, IRSAlignType.HasPos));
            new GateElement("IRS 2 attitude", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS2_ATTITUDE), irsAlign(1, IRSAlignType.HasAtt));
            new GateElement("IRS 2 heading", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS2_HEADING), irsAlign(1, IRSAlignType.HasHeading));
            new GateElement("IRS 2 position", ElementCategory.Empty2, EntityResolver.ToEntityId(B_IRS2_POSITION), irsAlign(1, IRSAlignType.HasPos));
            new GateElement("Attend active", ElementCategory.General, EntityResolver.ToEntityId(B_ATTEND_ACTIVE),
                new GateElement.GateStateQuery(context.IsAttendActive));
            // Stores two Wiper objects, constructed with true and false in that order.
            TestSwitches = new Wiper[] { new Wiper(sim, true), new Wiper(sim, false) };
        }
    }
}
