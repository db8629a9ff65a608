/*
 * Packs four uints, three ushorts and four bytes into 26 bytes with no padding, so Segment5 starts
 * at offset 16 and Segment8 at 22.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PortConfig
    {
        public uint Segment1;
        public uint Segment2;
        public uint Segment3;
        public uint Segment4;
        public ushort Segment5;
        public ushort Segment6;
        public ushort Segment7;
        public byte Segment8;
        public byte Segment9;
        public byte Segment10;
        public byte Segment11;
    }
}
