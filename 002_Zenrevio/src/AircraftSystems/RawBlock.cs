/*
 * Fixed-size byte block holding 100 data bytes, a 10-byte header, a 4-byte signature and two flag
 * bytes; it marshals to 116 bytes with no padding because every field is byte-sized.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    internal struct RawBlock
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=100)]
        public byte[] Data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
        public byte[] Header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public byte[] Signature;
        public byte Flag1;
        public byte Flag2;
    }
}
