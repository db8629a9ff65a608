/*
 * A 32-byte inline array followed by an 8-byte one, 40 bytes with no padding.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    internal struct KeyMaterial
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x20)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Nonce;
    }
}
