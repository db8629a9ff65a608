/*
 * Three packed unsigned 32-bit numbers, 12 bytes in all.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct VersionInfo
    {
        public uint Major;
        public uint Minor;
        public uint Build;
    }
}
