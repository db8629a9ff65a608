/*
 * Builds the aircraft's ground proximity warning element. The constructor creates the power feed,
 * an optional proximity computer, the inhibit and test switches, the indicator lamps and every
 * alert object, then files them into two lists: alerts and monitors. Altitude callouts and the
 * state and inhibit items go into both lists, while the TCAS, PWS and airspeed-low alerts go only
 * into alerts. A SwitchContext carries the owner and power source so its methods can serve as
 * switch and lamp handlers. CueCallbacks supplies a shared always-off lamp state and small
 * accessors over an alert's priority and activity.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;
using BeldaLor;

namespace AlteLin
{
    internal partial class GpwsSystem : Element
    {

        /// <summary>
        /// Two voice modes; the mode field holds the current one.
        /// </summary>
        private enum VoiceMode
        {
            Normal,
            VocTest
        }

        private Aircraft aircraft;

        private GroundProximityComputer groundProximityComputer;


        /// <summary>
        /// Every registered alert: TCAS, PWS, altitude callouts, the inhibit and state items, and
        /// the airspeed-low alert.
        /// </summary>
        private List<AlertBase> alerts;

        /// <summary>
        /// Items that are also kept as monitors, in insertion order starting with the aircraft
        /// state item; callouts are added here too.
        /// </summary>
        private List<AlertBase> monitors;


        /// <summary>
        /// Starts at DateTime.MinValue, as set in the constructor.
        /// </summary>
        private DateTime lastUpdateTime;

        private AlertBase terrainInhibitCondition;

        private AlertBase terrainInhibitLatch;

        private AlertBase flapInhibitMonitor;

        private AlertBase gearInhibitMonitor;

        private AlertBase flapInhibitLogic;

        private AlertBase terrainInhibitMonitor;

        private AlertBase flightPhaseMonitor;

        private AlertBase airspeedLowAlert;

        private MultiStateSwitch terrainInhibitSwitch;

        private MultiStateSwitch flapInhibitSwitch;

        private MultiStateSwitch gearInhibitSwitch;

        private MultiStateSwitch sysTestSwitch;

        private VoiceMode mode;


        /// <summary>
        /// Together with testStep, tracks a test sequence; the start time begins at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime testStartTime;

        private int testStep;


        private Element powerSource;


        /// <summary>
        /// Kept as typed arrays as well as added to alerts, so these alerts can be reached without
        /// searching the list.
        /// </summary>
        private TcasAlert[] tcasAlerts;

        private ConditionalAlert[] pwsAlerts;

        public GpwsSystem(Aircraft aircraft, Element powerSource) : base("GPWS")
        {
            alerts = new List<AlertBase>();
            monitors = new List<AlertBase>();
            lastUpdateTime = DateTime.MinValue;
            testStartTime = DateTime.MinValue;
            // The context is created before any switch or lamp so that its methods can be bound as
            // the sys test handler and the inop lamp's state getter.
            GpwsSystem.SwitchContext context = new GpwsSystem.SwitchContext();
            context.powerSource = powerSource;
            context.owner = this;
            this.aircraft = aircraft;
            this.powerSource = context.powerSource;
            // With GearAuralEnabled, power runs through a 2.0 circuit breaker on the first
            // aircraft power source; otherwise that source feeds the computer directly. Both paths
            // read PowerSources[0], so the list must not be empty.
            Element[] gpwsPower = StartupHook.FeatureFlags.GearAuralEnabled ? new Element[]
            {
                CircuitBreaker.Create("GPWS", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_P18_1_B7_GPWS), 2.0, "P18-1 B7", aircraft.ActiveMode.PowerSources[0], false, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_CB_P18_1_B7_GPWS), null, true)
            } : new Element[]
            {
                aircraft.ActiveMode.PowerSources[0]
            };
            // The computer exists only when GpwsEnabled is set; otherwise the field stays null.
            if (AircraftOptions.FeatureFlags.GpwsEnabled)
            {
                groundProximityComputer = new GroundProximityComputer(gpwsPower, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_GPWS), new GroundProximityComputer.AircraftVariant[]
                {
                    GroundProximityComputer.AircraftVariant.Enhanced,
                    GroundProximityComputer.AircraftVariant.B737
                });
            }
            // Each inhibit switch has two states, Norm then Inhibit.
            terrainInhibitSwitch = new MultiStateSwitch("Terrain inhibit", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT), ElementCategory.Default, new string[]
            {
                "Norm",
                "Inhibit"
            });
            flapInhibitSwitch = new MultiStateSwitch("Flap inhibit", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GPWS_FLAP_INHIBIT), ElementCategory.Default, new string[]
            {
                "Norm",
                "Inhibit"
            });
            gearInhibitSwitch = new MultiStateSwitch("Gear inhibit", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GPWS_GEAR_INHIBIT), ElementCategory.Default, new string[]
            {
                "Norm",
                "Inhibit"
            });
            // The sys test switch is the only switch here given a state-change handler, bound to
            // the context's SetRange.
            sysTestSwitch = new MultiStateSwitch("GPWS Sys test", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GPWS_SYS_TEST), ElementCategory.Default, new MultiStateSwitch.StateChangedHandler(context.SetRange), new string[]
            {
                "Off",
                "Pushed"
            });
            // The terrain inhibit switch is shared by three items: this condition, the monitor and
            // the latch.
            terrainInhibitCondition = new TerrainInhibitCondition(terrainInhibitSwitch);
            AlertBase stateItem = new AircraftStateItem(aircraft);
            terrainInhibitMonitor = new TerrainInhibitMonitor(terrainInhibitSwitch);
            flapInhibitMonitor = new FlapInhibitMonitor(flapInhibitSwitch);
            terrainInhibitLatch = new TerrainInhibitLatch(terrainInhibitSwitch);
            gearInhibitMonitor = new GearInhibitMonitor(gearInhibitSwitch);
            flapInhibitLogic = new FlapInhibitLogic(flapInhibitSwitch);
            flightPhaseMonitor = new FlightPhaseMonitor();
            AlertBase modeSwitchAlert = new ModeSwitchAlert();
            AlertBase gearAlert = new GearAlert();
            AlertBase extraAlert = new ExtraAlert();
            // Each TCAS alert pairs a display name, a sound file and one resolution advisory kind.
            tcasAlerts = new TcasAlert[]
            {
                new TcasAlert("TCAS Climb", "tcas_climb2.wav", BeldaLor.TCASRAEnum.Climb),
                new TcasAlert("TCAS Descend", "tcas_descend2.wav", BeldaLor.TCASRAEnum.Descend),
                new TcasAlert("TCAS Crossing Climb", "tcas_climbcrclimb.wav", BeldaLor.TCASRAEnum.CrossingClimb),
                new TcasAlert("TCAS Crossing Descend", "tcas_desccrdesc.wav", BeldaLor.TCASRAEnum.CrossingDescend)
            };
            alerts.AddRange(tcasAlerts);
            alerts.Add(new TcasTrafficAlert());
            alerts.Add(new TcasClearOfConflictAlert());
            // Each PWS alert ties one runway warning kind (takeoff, approach or caution) to its
            // sound file.
            pwsAlerts = new ConditionalAlert[]
            {
                new ConditionalAlert("PWS Warning Take Off", "wx_windshear_ahead_windhear_ahead.wav", RunwayWarning.WarningKind.warningTakeoff),
                new ConditionalAlert("PWS Warning Landing", "wx_go_around_windshear_ahead.wav", RunwayWarning.WarningKind.warningApproach),
                new ConditionalAlert("PWS Caution", "wx_monitor_radar_display.wav", RunwayWarning.WarningKind.caution)
            };
            alerts.AddRange(pwsAlerts);
            monitors.Add(stateItem);
            monitors.Add(terrainInhibitCondition);
            monitors.Add(flightPhaseMonitor);
            monitors.Add(terrainInhibitMonitor);
            monitors.Add(flapInhibitMonitor);
            monitors.Add(terrainInhibitLatch);
            monitors.Add(gearInhibitMonitor);
            monitors.Add(flapInhibitLogic);
            monitors.Add(modeSwitchAlert);
            monitors.Add(extraAlert);
            monitors.Add(gearAlert);
            // Twelve callout heights, from 2500 down to 10.
            int[] altitudes = new int[]
            {
                2500,
                1000,
                500,
                400,
                300,
                200,
                100,
                50,
                40,
                30,
                20,
                10
            };
            foreach (int altitude in altitudes)
            {
                // The setup item name is built from the height, so 500 becomes "GPWS500".
                // Enum.Parse throws ArgumentException if no member has that name, so every height
                // here needs a matching enum member.
                ObdeTro.CockpitSetupItemsEnum setupItem = (ObdeTro.CockpitSetupItemsEnum)Enum.Parse(typeof(ObdeTro.CockpitSetupItemsEnum), "GPWS" + altitude);
                AltitudeCallout callout = new AltitudeCallout(altitude, setupItem);
                alerts.Add(callout);
                // Callouts are added to both lists, one per height.
                monitors.Add(callout);
            }
            // The state and inhibit items join alerts after the callouts, in an order that differs
            // from their order in monitors.
            alerts.Add(terrainInhibitCondition);
            alerts.Add(stateItem);
            alerts.Add(terrainInhibitMonitor);
            alerts.Add(flapInhibitMonitor);
            alerts.Add(terrainInhibitLatch);
            alerts.Add(gearInhibitMonitor);
            alerts.Add(flapInhibitLogic);
            alerts.Add(modeSwitchAlert);
            alerts.Add(gearAlert);
            alerts.Add(extraAlert);
            alerts.Add(flightPhaseMonitor);
            // The airspeed-low alert is kept in a field and registered only in alerts.
            airspeedLowAlert = new AirspeedLowAlert();
            alerts.Add(airspeedLowAlert);
            // The inop lamp draws power from indicator source index 5, takes its state from the
            // context, and is bound to its push-to-test entity. It is not stored in a field.
            new IndicatorLamp("GPWS Inop", "INOP", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_GPWS_INOP), ElementCategory.Default, aircraft.ActiveMode.IndicatorPowerSources[5], new IndicatorLamp.IndicatorStateGetter(context.GetIndicatorState), BeldaLor.IndicatorColor.YELLOW).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_GPWS_INOP_PTT), false);
            // The state getter is created once and cached in a static field, so later GpwsSystem
            // instances reuse it. It always reports OFF.
            new IndicatorLamp("Runway Inop", "Runway Inop", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_RUNWAY_INOP), ElementCategory.Default, CueCallbacks.defaultStateProvider ?? (CueCallbacks.defaultStateProvider = new IndicatorLamp.IndicatorStateGetter(CueCallbacks.Instance.GetOffState))).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_RUNWAY_INOP_PTT), false);
            // The runway inhibit switch has the same Norm and Inhibit states and is not kept in a
            // field.
            new MultiStateSwitch("Runway inhibit", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_GPWS_RUNWAY_INHIBIT), ElementCategory.Default, new string[]
            {
                "Norm",
                "Inhibit"
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFlightPhaseActive()
        {
            // flightPhaseMonitor is always assigned in the constructor, so this call has an object
            // after construction.
            return flightPhaseMonitor.IsConditionMet();
        }

        private sealed partial class SwitchContext
        {
            /// <summary>
            /// The GpwsSystem that created this context.
            /// </summary>
            public GpwsSystem owner;

            /// <summary>
            /// The power source passed to the GpwsSystem constructor, which also copies it into its
            /// own field.
            /// </summary>
            public Element powerSource;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SwitchContext()
            {
            }
        }

        [Serializable]
        private sealed class CueCallbacks
        {
            /// <summary>
            /// A single shared instance that serves as the target of the always-off lamp delegate.
            /// </summary>
            public static readonly CueCallbacks Instance = new CueCallbacks();

            /// <summary>
            /// Filled lazily by the constructor with a delegate to Instance.GetOffState.
            /// </summary>
            public static IndicatorLamp.IndicatorStateGetter defaultStateProvider;

            /// <summary>
            /// Static delegate slots for cue queries, shared by all instances.
            /// </summary>
            public static Action<AlertBase> cueAction;

            public static Func<AlertBase, bool> isCueEnabled;

            public static Func<AlertBase, int> getCueIndex;

            public static Func<AlertBase, bool> isCueActive;

            public static Func<AlertBase, int> getCuePriority;

            public static Func<AlertBase, bool> isCueVisible;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CueCallbacks()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal CyvoTor.IndicatorState GetOffState()
            {
                return CyvoTor.IndicatorState.OFF;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetCuePriorityValue(AlertBase v)
            {
                // The priority value is read straight from the alert.
                return v.Priority;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetCueIndex(AlertBase v)
            {
                // The cue index is also taken from the alert's Priority, so index and priority are
                // equal.
                return v.Priority;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsCueActive(AlertBase v)
            {
                // Reports whatever the alert's own IsActive returns.
                return v.IsActive();
            }
        }
    }
}
