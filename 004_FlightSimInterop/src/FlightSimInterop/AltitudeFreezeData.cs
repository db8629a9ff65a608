/*
 * Single-field block whose int carries the value labeled IS ALTITUDE FREEZE ON with unit Bool.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AltitudeFreezeData
    {
        [LabelAttribute("IS ALTITUDE FREEZE ON", "Bool")]
        public int AltitudeFreezeOn;
    }
}
