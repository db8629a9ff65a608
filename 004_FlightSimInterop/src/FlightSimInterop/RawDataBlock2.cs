/*
 * Sequential layout of four bytes, an inline 8-byte array, an int Count, and then three more
 * bytes.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// No Pack is given, so with default packing Count lands at offset 12 and the size rounds up
    /// from 19 to 20 bytes.
    /// </summary>
    internal struct RawDataBlock2
    {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Bytes8;
        public int Count;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
    }
}
