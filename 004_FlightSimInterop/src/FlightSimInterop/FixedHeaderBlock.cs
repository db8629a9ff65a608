/*
 * Describes a 112-byte native layout: sixteen single bytes, then four 24-byte arrays, 16 + 4 × 24.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sequential order with Pack = 1 leaves no padding, so Block0 starts at offset 16 and Block3
    /// at offset 88.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FixedHeaderBlock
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
        /// Each array is copied inline and has to hold 24 bytes before the struct is marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block1;
            
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block2;
            
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block3;
    }
}
