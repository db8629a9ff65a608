/*
 * Packs sixteen single-byte fields and then four fixed 24-byte lines into one unpadded block of
 * 112 bytes (16 + 4×24), in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DisplayPacket
    {
        public byte Byte01;
        public byte Byte02;
        public byte Byte03;
        public byte Byte04;
        public byte Byte05;
        public byte Byte06;
        public byte Byte07;
        public byte Byte08;
        public byte Byte09;
        public byte Byte10;
        public byte Byte11;
        public byte Byte12;
        public byte Byte13;
        public byte Byte14;
        public byte Byte15;
        public byte Byte16;
        /// <summary>
        /// Each line is stored inline as exactly 24 bytes; the four lines start at offsets 16, 40,
        /// 64 and 88.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Line1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Line2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Line3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Line4;
    }
}
