/*
 * Declares an 8-byte packed struct carrying one indicated-airspeed double, tagged with a measure
 * name and unit.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AirspeedData
    {
        [Measure("Airspeed indicated", "knots")]
        public double IndicatedAirspeed;
    }
}
