/*
 * Six doubles laid out in declared order with one-byte packing, so the marshalled struct is
 * exactly 48 bytes with no padding.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AxisStateBlock
    {
        public double Component1;

        public double Component2;

        public double Component3;

        public double Component4;

        public double Component5;

        public double Component6;
    }
}
