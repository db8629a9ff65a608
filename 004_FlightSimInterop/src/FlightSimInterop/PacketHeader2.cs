/*
 * Packed 15-byte header: a 32-bit Sequence, an 8-byte inline Token at offset 4, then three single
 * bytes at offsets 12, 13 and 14.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct PacketHeader2
    {
        public uint Sequence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
        public byte[] Token;
        public byte Type;
        public byte Flags;
        public byte Version;
    }
}
