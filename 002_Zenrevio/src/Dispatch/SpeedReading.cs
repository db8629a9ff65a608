/*
 * One double field packed with no padding; SimVar gives indicated airspeed in knots.
 */
using System.Runtime.InteropServices;

namespace Dispatch;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct SpeedReading
{
    [SimVar("Airspeed indicated", "knots")]
    public double IndicatedAirspeed;
}
