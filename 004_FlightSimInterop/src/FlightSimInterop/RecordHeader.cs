/*
 * Header struct whose 250-byte and 4-byte arrays are marshaled inline. Under default sequential
 * packing, one pad byte follows Depth so that Flags is aligned, giving 262 bytes.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    internal struct RecordHeader
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public byte[] Description;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Signature;
        public ushort Width;
        public ushort Height;
        public byte Depth;
        public ushort Flags;
    }
}
