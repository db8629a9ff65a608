/*
 * Byte-packed header marshaled as 15 bytes with no padding: a 4-byte checksum, an 8-byte inline
 * signature array, then three single-byte flags.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ArchiveHeader
    {
        public uint Checksum;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Signature;

        public byte Flag1;

        public byte Flag2;

        public byte Flag3;
    }
}
