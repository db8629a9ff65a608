/*
 * Holds three unsigned 32-bit counters packed with one-byte alignment, twelve bytes in all.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct CounterTriple
    {
        public uint Major;
        public uint Minor;
        public uint Revision;
    }
}
