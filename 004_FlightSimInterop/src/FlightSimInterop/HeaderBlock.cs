/*
 * Eight-byte inline signature followed by a 32-bit Size at offset 8, 12 bytes in all.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    internal struct HeaderBlock
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Signature;
        public int Size;
    }
}
