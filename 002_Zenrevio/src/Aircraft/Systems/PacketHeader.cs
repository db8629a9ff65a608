/*
 * Packed 8-byte header made of major and minor bytes, a 16-bit id and length, and kind and
 * sequence bytes.
 */
using System;
using System.Runtime.InteropServices;
namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PacketHeader
    {
        public byte Major;
        public byte Minor;
        public UInt16 Id;
        public UInt16 Length;
        public byte Kind;
        public byte Sequence;
    }
}
