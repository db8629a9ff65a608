/*
 * Marshals as 22 contiguous bytes: four ushorts, three shorts, two bytes, then three ushorts, with
 * Pack = 1 ruling out any padding.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PacketHeader3
    {
        public ushort Word0;
        public ushort Word1;
        public ushort Word2;
        public ushort Word3;
        public short Short0;
        public short Short1;
        public short Short2;
        public byte Byte0;
        public byte Byte1;
        public ushort Word4;
        public ushort Word5;
        public ushort Word6;
    }
}
