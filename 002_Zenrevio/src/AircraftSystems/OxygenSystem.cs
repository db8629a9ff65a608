/*
 * Sets up the crew oxygen display: a pressure gauge and, when a failure flag allows it, mask
 * valves and a crew oxygen entity. The gauge is always created and reads the shared
 * LowPressureThreshold through a lambda, so changes to that static value show up on every read.
 * Each mask valve pairs a two-position shutoff selector with a flow actuator. InitializeOxygen
 * runs in the constructor and is also handed to the simulated entity as a callback.
 */
using GalberiaInterface;

namespace AircraftSystems
{
    partial class OxygenSystem : AircraftSystem
    {
        private readonly LinkedSystem linkedSystem;
        /// <summary>
        /// Public, static and writable, so every instance shares one value, and the gauge and
        /// entity conditions see any change to it.
        /// </summary>
        public static double LowPressureThreshold = 15;
        private double lastPressure;
        private readonly OxygenMaskValve[] maskValves;

        public OxygenSystem(AircraftAdapter v, LinkedSystem w) {
            linkedSystem = w;
            InitializeOxygen();
            // The gauge is powered by the airframe's oxygen power source, with marks at 0 to 20 in
            // steps of 5.
            new GaugeIndicator(
                "Oxygen pressure",
                ControlGroup.Oxygen,
                EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_CREW_OXYGEN),
                "{0:0.0} PSI",
                new AircraftSystem[]{ v.Airframe.OxygenPowerSource },
                () => LowPressureThreshold,
                new[]{0, 5, 10, 15, 20}
            );
            // When both flags are off, the constructor stops here, leaving maskValves null and
            // creating no crew oxygen entity.
            if (!FailureFlags.Instance.IsPrimaryEnabled && !FailureFlags.Instance.IsSecondaryEnabled)
                return;
            maskValves = new[]{
                new OxygenMaskValve(
                    "Captain",
                    ObdeTro.GlobalEntityEnum.S_OXYMASK_SHUTOFF_CPT,
                    ObdeTro.GlobalEntityEnum.B_OXY_FLOW_CPT
                ),
                new OxygenMaskValve(
                    "First Officer",
                    ObdeTro.GlobalEntityEnum.S_OXYMASK_SHUTOFF_FO,
                    ObdeTro.GlobalEntityEnum.B_OXY_FLOW_FO
                ),
                new OxygenMaskValve(
                    "Observer",
                    ObdeTro.GlobalEntityEnum.S_OXYMASK_SHUTOFF_OBS,
                    ObdeTro.GlobalEntityEnum.B_OXY_FLOW_OBS
                ),
            };
            // The condition is true only below 10, so with the default threshold of 15 it is
            // false.
            new SimulatedEntity(
                "Crew Oxygen",
                EntityLookup.Get(ObdeTro.GlobalEntityEnum.F_CREW_OXYGEN),
                new AlertCodes(new short[]{35}),
                () => LowPressureThreshold < 10,
                InitializeOxygen
            );
        }

        internal partial class OxygenMaskValve
        {
            /// <summary>
            /// Position 0 is "Closed" and 1 is "Open".
            /// </summary>
            public SelectorSwitch ValveIndicator;
            public Actuator FlowIndicator;

            public OxygenMaskValve(string v, ObdeTro.GlobalEntityEnum w, ObdeTro.GlobalEntityEnum x){
                ValveIndicator = new SelectorSwitch(
                    "Oxygen Mask Shutoff Valve " + v,
                    EntityLookup.Get(w),
                    ControlGroup.Oxygen,
                    new[]{ "Closed", "Open" }
                );
                // The actuator's state follows IsFlowActive each time the condition is evaluated.
                FlowIndicator = new Actuator(
                    "Oxygen flow " + v,
                    ControlGroup.Oxygen,
                    EntityLookup.Get(x),
                    new Actuator.ActuatorCondition(IsFlowActive)
                );
            }
        }
    }
}
