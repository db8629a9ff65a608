/*
 * Sets up the pedestal elevator trim controls for one aircraft model. Four trim switches, two per
 * seat, all route to one handler. Two gauges both read trim through the model's GetElevatorTrim. A
 * stab out-of-trim light is added with a test switch. Every control is built in the constructor,
 * which needs the model's hardware systems to be populated already.
 */
using CyvoTor;
using ObdeTro;
using System;

namespace FlightSimBridge
{
    internal partial class ElevatorTrimSystem
    {
        private IFlightIdentity ELEV_TRIM;
        private IFlightIdentity ELEV_TRIM2;
        private IFlightIdentity ELEV_TRIM_FO;
        private IFlightIdentity ELEV_TRIM_FO2;
        private AircraftModel common;
        private BaseSystem parentSystem;
        public Action<bool> OnTrimChanged;

        public ElevatorTrimSystem(AircraftModel e)
        {
            common = e;
            // The index needs at least two entries in Systems when this constructor runs, or
            // construction throws.
            parentSystem = common.Hardware.Systems[1];
            // All four switches share ElevTrimSwitch and the same three positions, so that one
            // handler receives input from both seats.
            ELEV_TRIM = new ButtonControl("Elevator trim CPT 1", EntityLookup.Get(GlobalEntityEnum.S_ELEV_TRIM), Availability.Standard, ElevTrimSwitch, new[] { "Center", "Up", "Down" });
            ELEV_TRIM2 = new ButtonControl("Elevator trim CPT 2", EntityLookup.Get(GlobalEntityEnum.S_ELEV_TRIM2), Availability.Standard, ElevTrimSwitch, new[] { "Center", "Up", "Down" });
            ELEV_TRIM_FO = new ButtonControl("Elevator trim F/O 1", EntityLookup.Get(GlobalEntityEnum.S_ELEV_TRIM_FO), Availability.Standard, ElevTrimSwitch, new[] { "Center", "Up", "Down" });
            ELEV_TRIM_FO2 = new ButtonControl("Elevator trim F/O 2", EntityLookup.Get(GlobalEntityEnum.S_ELEV_TRIM_FO2), Availability.Standard, ElevTrimSwitch, new[] { "Center", "Up", "Down" });

            new TrimGauge("Elevator trim gauge", Availability.Extended, EntityLookup.Get(GlobalEntityEnum.G_PED_ELEV_TRIM), "{0}",
                new TrimGauge.TrimValueProvider(e.GetElevatorTrim), new[] { 1, 4, 8, 12 });
            // This second gauge uses the same provider and steps as the first but is built without
            // an entity.
            new TrimGauge("Elevator trim gauge 2", Availability.Extended, "{0}",
                new TrimGauge.TrimValueProvider(e.GetElevatorTrim), new[] { 1, 4, 8, 12 });

            // The state getter returns OFF every time, so the light's own state never changes with
            // trim.
            new SimpleLight("Stab out of trim", EntityLookup.Get(GlobalEntityEnum.I_MIP_STAB_OUT_OF_TRIM), Availability.Full,
                () => IndicatorState.OFF).AddTestSwitch(EntityLookup.Get(GlobalEntityEnum.S_MIP_STAB_OUT_OF_TRIM_PTT), false);
        }

    }
}
