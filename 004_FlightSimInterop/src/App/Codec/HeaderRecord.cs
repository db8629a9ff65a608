/*
 * Packed header record: a 32-bit length, an 8-byte tag and three single-byte fields.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    /// <summary>
    /// Pack = 1 keeps the record at 4 + 8 + 1 + 1 + 1 = 15 bytes; default packing would pad it to
    /// 16 to keep the uint aligned.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct HeaderRecord
    {
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Tag;
        public byte Kind;
        public byte Flags;
        public byte Reserved;
    }
}
