/*
 * Header record of four single bytes, then Key and Iv marshaled inline as exactly 16 bytes each,
 * then checksum and padding.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    struct HeaderRecord
    {
        public byte Signature;
        public byte Revision;
        public byte Flags;
        public byte Kind;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Iv;
        public byte Checksum;
        public byte Padding;
    }
}
