/*
 * Fixed 11-byte status block of button, autopilot and fault flags, followed by a reserved byte and
 * a reserved 16-bit word. Each field sits at an explicit offset, so the managed struct matches the
 * native bytes one to one.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge {
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct ControlStatusBits {
        /// <summary>
        /// U1 marshals each bool as one byte; default bool field marshalling uses four bytes, which
        /// would not fit these one-byte offsets.
        /// </summary>
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.U1)] public bool PbTrimDn;

        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.U1)] public bool PbTrimUp;

        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.U1)] public bool PbAutoPilot;

        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.U1)] public bool PbPushToTalk;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.U1)] public bool autopilotOff;

        [FieldOffset(5)]
        [MarshalAs(UnmanagedType.U1)] public bool bit5;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)] public bool bit6;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)] public bool Drive_Fault;

        /// <summary>
        /// The reserved byte at offset 8 fills the gap between the eight flag bytes and the word.
        /// </summary>
        [FieldOffset(8)] public byte resByte;

        /// <summary>
        /// Offset 9 plus two bytes ends exactly at Size 11, so the word is unaligned.
        /// </summary>
        [FieldOffset(9)] public short resWord;
    }
}
