/*
 * Packed 112-byte record: sixteen single-byte header fields at offsets 0 to 15, then four inline
 * 24-byte arrays.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct KeyBlock
    {
        public byte Tag;
        public byte Version;
        public byte Reserved;
        public byte Mode;
        public byte Type;
        public byte Code;
        public byte Level;
        public byte Index;
        public byte Group;
        public byte Channel;
        public byte Port;
        public byte Address;
        public byte Status;
        public byte Offset;
        public byte Length;
        public byte Checksum;
        /// <summary>
        /// Each key array marshals as 24 bytes, so the arrays start at offsets 16, 40, 64 and 88
        /// and take 96 bytes together.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x18)]
        public byte[] KeyA;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x18)]
        public byte[] KeyB;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x18)]
        public byte[] KeyC;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x18)]
        public byte[] KeyD;
    }
}
