/*
 * Packed 57-byte record: a 55-byte body, then a checksum byte at offset 55 and a terminator at
 * offset 56.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct StatusRecord
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public byte[] Body;
        public byte Checksum;
        public byte Terminator;
    }
}
