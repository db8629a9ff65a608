/*
 * Packed record holding one double, tagged with a simulation variable name and knots as its unit.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AirspeedData
    {
        [SimVar("Airspeed indicated", "knots")]
        public double AirspeedIndicated;
    }
}
