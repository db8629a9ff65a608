/*
 * Two unsigned 32-bit halves packed into eight bytes, with Low first and High second.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LowHighPair
    {
        public uint Low;
        public uint High;
    }
}
