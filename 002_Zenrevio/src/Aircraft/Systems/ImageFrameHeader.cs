/*
 * Packed frame header made of two 32-bit timestamp words, a counter, a reserved word, three 16-bit
 * sizes and four color bytes, which is 16 + 6 + 4 = 26 bytes.
 */
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct ImageFrameHeader
    {
        public uint TimestampLow;
        public uint TimestampHigh;
        public uint Counter;
        public uint Reserved;
        public ushort Width;
        public ushort Height;
        public ushort Depth;
        public byte Red;
        public byte Green;
        public byte Blue;
        public byte Alpha;
    }
}
