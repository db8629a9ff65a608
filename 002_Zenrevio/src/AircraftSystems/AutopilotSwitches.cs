/*
 * Packs eight autopilot switch flags and two reserved fields into an explicit 11-byte layout, with
 * one byte per flag.
 */
namespace AircraftSystems
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Size 11 is the eight flag bytes, plus resByte at offset 8 and resWord at offsets 9 and 10.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    [Serializable]
    public struct AutopilotSwitches
    {
        /// <summary>
        /// U1 marshals each bool as a single byte instead of the four-byte default.
        /// </summary>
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

        [FieldOffset(9)]
        public short resWord;
    }
}
