/*
 * Packed record of seven 32-bit counters followed by two 64-bit totals; with no padding it spans
 * 28 + 16 = 44 bytes, with Total1 at offset 28.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct PerformanceCounters {
        public uint Counter1;
        public uint Counter2;
        public uint Counter3;
        public uint Counter4;
        public uint Counter5;
        public uint Counter6;
        public uint Counter7;
        public long Total1;
        public long Total2;
    }
}
