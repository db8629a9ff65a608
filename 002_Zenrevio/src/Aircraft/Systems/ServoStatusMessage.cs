/*
 * A six-byte header, then StatusBits from offset 6, two ints at 17 and 21, and a ushort at 25,
 * filling exactly 27 bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 27)]
    public struct ServoStatusMessage
    {
        [FieldOffset(0)]
        public MessageHeader head;
        [FieldOffset(6)]
        public StatusBits bits;
        [FieldOffset(17)]
        public int ABS_Position;
        [FieldOffset(21)]
        public int Rel_Position;
        [FieldOffset(25)]
        public ushort Slave_State;
    }
}
