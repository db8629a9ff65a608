/*
 * Fixed 11-byte serializable block of autopilot command switches for exchange with native code.
 * Each of the eight flags sits in its own byte at offsets 0 to 7, marshalled as one byte rather
 * than the default four-byte Windows BOOL. A reserved byte and a reserved two-byte word follow.
 */
using System;
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct AutopilotState
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.U1)]
        public bool StartSystem;

        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetMainReference;

        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Plus;

        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Min;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Reset_Trim;

        [FieldOffset(5)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Shocking;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Reset_Drive;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool AutoPilotOn;

        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// Offset 9 plus two bytes ends exactly at the declared size of 11, so no bytes are left
        /// over.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }
}
