/*
 * Sequential packed struct holding indicated airspeed in knots as one double.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct AirspeedData
    {
        [SimVarInfo("Airspeed indicated", "knots")]
        public double IndicatedAirspeed;
    }
}
