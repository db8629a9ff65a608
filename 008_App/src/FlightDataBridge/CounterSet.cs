/*
 * Three unsigned 32-bit counters packed back to back, 12 bytes in total with Pack = 1.
 */
using System.Runtime.InteropServices;

namespace FlightDataBridge {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CounterSet {
        public uint FirstCount;

        public uint SecondCount;

        public uint ThirdCount;
    }
}
