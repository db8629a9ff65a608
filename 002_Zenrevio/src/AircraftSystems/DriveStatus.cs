/*
 * Maps a fixed 22-byte status record onto a struct: a private command header followed by sixteen
 * one-byte drive state flags. Each field is pinned to an explicit byte offset, so the layout holds
 * when the struct is marshaled to or from a raw buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveStatus
    {
        /// <summary>
        /// The first flag starts at offset 6, so the header is laid out in the bytes before it.
        /// </summary>
        [FieldOffset(0)]
        private CommandHeader head;

        /// <summary>
        /// MarshalAs U1 stores each bool as one byte instead of the default four-byte Win32 BOOL.
        /// Without it, each flag would span four bytes and overlap the flags at the next offsets.
        /// </summary>
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Ready_to_switch_on;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switched_on;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Operation_enabled;

        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;

        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Voltage_enabled;

        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_stop;

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_on_disabled;

        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Warning;

        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_specific;

        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Remote;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Target_reached;

        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Internal_Limit_active;

        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Setpoint_acknowledge;

        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Following_error;

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        /// <summary>
        /// The last flag, at offset 21, fills the final byte of the 22-byte size declared on the
        /// struct.
        /// </summary>
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }
}
