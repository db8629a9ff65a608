/*
 * Packed 112-byte record: sixteen single bytes followed by four 24-byte chunks.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    /// <summary>
    /// Pack = 1 with only byte fields gives 16 + 4 × 24 = 112 bytes with no padding, so Chunk0
    /// starts at offset 16 and Chunk3 at offset 88.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PathPlanning
    {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
        public byte Byte9;
        public byte Byte10;
        public byte Byte11;
        public byte Byte12;
        public byte Byte13;
        public byte Byte14;
        public byte Byte15;
        /// <summary>
        /// Each chunk array must be exactly 24 bytes long when marshalled, or the marshaller
        /// rejects it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Chunk0;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Chunk1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Chunk2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Chunk3;
    }
}
