/*
 * Serializable 27-byte record whose fields sit at explicit byte offsets: a header, switch bits,
 * two int positions and a ushort state.
 */
namespace AircraftSystems
{
    using System;
    using System.Runtime.InteropServices;

    [Serializable, StructLayout(LayoutKind.Explicit, Size=0x1b)]
    public struct SlaveStatusRecord
    {
        [FieldOffset(0)]
        public SlaveStatusHeader head;
        [FieldOffset(6)]
        public ControlSwitchState bits;
        /// <summary>
        /// At offsets 17 and 21 these ints are not 4-byte aligned; Slave_State starts at 25 and its
        /// two bytes end exactly at the 0x1b size.
        /// </summary>
        [FieldOffset(0x11)]
        public int ABS_Position;
        [FieldOffset(0x15)]
        public int Rel_Position;
        [FieldOffset(0x19)]
        public ushort Slave_State;
    }
}
