/*
 * Fixed 11-byte command record: eight bools, one byte each at offsets 0 to 7, then a spare byte
 * and a spare short, laid out for exchange as raw bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Sequences
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct ControlInputState
    {
        /// <summary>
        /// U1 marshals each bool as one byte; the default four-byte Win32 BOOL would run over the
        /// next offsets.
        /// </summary>
        [FieldOffset(0), MarshalAs(UnmanagedType.U1)]
        public bool StartSystem;

        [FieldOffset(1), MarshalAs(UnmanagedType.U1)]
        public bool SetMainReference;

        [FieldOffset(2), MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Plus;

        [FieldOffset(3), MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Min;

        [FieldOffset(4), MarshalAs(UnmanagedType.U1)]
        public bool Reset_Trim;

        [FieldOffset(5), MarshalAs(UnmanagedType.U1)]
        public bool Shocking;

        [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
        public bool Reset_Drive;

        [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
        public bool AutoPilotOn;

        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// Occupies bytes 9 and 10, filling the declared Size of 11.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }
}
