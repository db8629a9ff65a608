/*
 * Byte-packed pair of uints, Major then Minor, taking eight bytes with no padding.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct FileVersion
    {
        public uint Major;
        public uint Minor;
    }
}
