/*
 * Packed 8-byte header: an unsigned code, two signed offsets and two flag bytes, with no padding
 * between them.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedRecordHeader
    {
        public ushort Code;
        public short OffsetX;
        public short OffsetY;
        public byte FlagsLow;
        public byte FlagsHigh;
    }
}
