/*
 * Packed major, minor and build numbers as three unsigned 32-bit values, twelve bytes in total.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VersionTriple
    {
        public uint Major;

        public uint Minor;

        public uint Build;
    }
}
