/*
 * Packed record of one double, labeled by its attribute as indicated airspeed in knots.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AirspeedValue {
        [FieldDescription("Airspeed indicated", "knots")]
        public double IndicatedAirspeed;
    }
}
