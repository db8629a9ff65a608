/*
 * Fixed 11-byte panel record: eight bools at offsets 0 to 7, then a spare byte and a spare short,
 * the same byte layout as ControlInputState.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Sequences
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct ControlPanelState
    {
        /// <summary>
        /// U1 keeps each bool at one byte, so every flag sits at its own offset.
        /// </summary>
        [FieldOffset(0), MarshalAs(UnmanagedType.U1)]
        public bool PbTrimDn;

        [FieldOffset(1), MarshalAs(UnmanagedType.U1)]
        public bool PbTrimUp;

        [FieldOffset(2), MarshalAs(UnmanagedType.U1)]
        public bool PbAutoPilot;

        [FieldOffset(3), MarshalAs(UnmanagedType.U1)]
        public bool PbPushToTalk;

        [FieldOffset(4), MarshalAs(UnmanagedType.U1)]
        public bool autopilotOff;

        [FieldOffset(5), MarshalAs(UnmanagedType.U1)]
        public bool bit5;

        [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
        public bool bit6;

        [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
        public bool Drive_Fault;

        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// Bytes 9 and 10 end the record at its declared 11 bytes.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }
}
