/*
 * Fixed 22-byte drive status record: a private PacketHeader at the start, followed by sixteen
 * status flags. Each flag is a bool marshalled as one byte at offsets 6 to 21. Callers read only
 * the flags. The header still takes part in the marshalled layout, so the flags line up with the
 * received bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Sequences
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveStatusWord
    {
        /// <summary>
        /// Private, yet it still fills the leading bytes of the layout. The first flag starts at
        /// offset 6, so the header's marshalled form must fit in six bytes, or it overlaps
        /// Ready_to_switch_on and later flags.
        /// </summary>
        [FieldOffset(0)]
        private PacketHeader head;

        /// <summary>
        /// U1 holds each flag to a single byte. The four-byte default would make flags overlap.
        /// </summary>
        [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
        public bool Ready_to_switch_on;

        [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
        public bool Switched_on;

        [FieldOffset(8), MarshalAs(UnmanagedType.U1)]
        public bool Operation_enabled;

        [FieldOffset(9), MarshalAs(UnmanagedType.U1)]
        public bool Fault;

        [FieldOffset(10), MarshalAs(UnmanagedType.U1)]
        public bool Voltage_enabled;

        [FieldOffset(11), MarshalAs(UnmanagedType.U1)]
        public bool Quick_stop;

        [FieldOffset(12), MarshalAs(UnmanagedType.U1)]
        public bool Switch_on_disabled;

        [FieldOffset(13), MarshalAs(UnmanagedType.U1)]
        public bool Warning;

        [FieldOffset(14), MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_specific;

        [FieldOffset(15), MarshalAs(UnmanagedType.U1)]
        public bool Remote;

        [FieldOffset(16), MarshalAs(UnmanagedType.U1)]
        public bool Target_reached;

        [FieldOffset(17), MarshalAs(UnmanagedType.U1)]
        public bool Internal_Limit_active;

        [FieldOffset(18), MarshalAs(UnmanagedType.U1)]
        public bool Setpoint_acknowledge;

        [FieldOffset(19), MarshalAs(UnmanagedType.U1)]
        public bool Following_error;

        [FieldOffset(20), MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        /// <summary>
        /// Offset 21 is the last byte and closes the declared Size of 22.
        /// </summary>
        [FieldOffset(21), MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }
}
