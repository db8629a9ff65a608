/*
 * An eleven-byte switch snapshot with explicit offsets: bytes 0 to 7 are single-byte booleans,
 * byte 8 is a spare byte and bytes 9 and 10 hold a 16-bit word.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct ControlSwitchState
    {
        /// <summary>
        /// MarshalAs U1 makes each bool one byte instead of the default four-byte Win32 BOOL, which
        /// these one-byte offsets rely on.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbTrimDn;

        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbTrimUp;

        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbAutoPilot;

        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.U1)]
        public bool PbPushToTalk;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.U1)]
        public bool autopilotOff;

        [FieldOffset(5)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Bit5;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Bit6;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Drive_Fault;

        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// This field starts at odd offset 9 and is unaligned; Size = 11 ends exactly after it.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }
}
