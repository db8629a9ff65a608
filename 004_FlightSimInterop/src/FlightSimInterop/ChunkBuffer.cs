/*
 * Packed record of two 32-bit unsigned values followed by a 1024-byte inline array, 1032 bytes in
 * all.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct ChunkBuffer
    {
        public uint Offset;
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x400)]
        public byte[] Data;
    }
}
