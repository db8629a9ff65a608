/*
 * Fixed 11-byte image of panel button states, laid out with explicit offsets for marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    /// <summary>
    /// Size = 11 fixes the marshalled length, and each field's offset is set explicitly, so
    /// declaration order has no effect on the layout.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct PanelButtonState
    {
        /// <summary>
        /// MarshalAs U1 makes each bool marshal as a single byte instead of a 4-byte Win32 BOOL, so
        /// bytes 0 to 7 hold one flag each.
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
        public bool Reserved5;

        [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
        public bool Reserved6;

        [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
        public bool Drive_Fault;

        /// <summary>
        /// resByte occupies byte 8, between the last flag and resWord.
        /// </summary>
        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// resWord fills bytes 9 and 10 and ends exactly at the declared size of 11. It starts at
        /// an odd, unaligned offset.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }
}
