/*
 * Models an engine-driven hydraulic pump whose entity ids come from engineIndex. Its bus mapping
 * runs opposite to the electric pump's: engine 0 takes bus 5 and any other index takes bus 4. The
 * constructor adds one failure item, and static constants and a breakpoint curve are shared by
 * every instance.
 */
namespace AircraftSystems
{
    using System;

    internal class EngineDrivenHydraulicPump : SystemComponent
    {
        private AircraftModel model;

        private int engineIndex;

        private static double MaxPressure = 3000d;

        private static double SpeedThreshold = 37.5;

        /// <summary>
        /// Breakpoint values 0, 0, 2000 and 3000, ending at the same 3000 held in MaxPressure.
        /// </summary>
        private static BreakpointCurve PressureCurve = new BreakpointCurve(new double[]
        {
            0d,
            0d,
            2000d,
            3000d
        });

        public EngineDrivenHydraulicPump(string name, CockpitComponent supply, AircraftModel model, int engineIndex) : base(name, (ObdeTro.GlobalEntityEnum)((engineIndex == 0) ? 223 : 224), (ObdeTro.GlobalEntityEnum)((engineIndex == 0) ? 225 : 226), supply, engineIndex, model.Electrical.Buses[(engineIndex == 0) ? 5 : 4])
        {
            this.model = model;
            this.engineIndex = engineIndex;
            // The location label is "Eng 1" only for index 0 and "Eng 2" for any other index.
            AddFailure(new FailureItem(name, default(BeldaLor.GlobalEntityId), new FaultCode(new short[]
            {
                29
            }), "Pump has failed and will not produce any output.", "Hydraulic pump", (engineIndex == 0) ? "Eng 1" : "Eng 2", Array.Empty<FailureEffect>()));
        }
    }
}
