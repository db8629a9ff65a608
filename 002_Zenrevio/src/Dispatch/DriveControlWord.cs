/*
 * Fixed 22-byte image of a drive control word: a header at offset 0 followed by sixteen one-byte
 * boolean flags at offsets 6 through 21. Explicit offsets together with U1 marshalling give each
 * flag exactly one byte, so the struct lines up byte for byte with a raw 22-byte buffer.
 */
using System;
using System.Runtime.InteropServices;
using FlightSimBridge;

namespace Dispatch
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveControlWord
    {
        /// <summary>
        /// Private, so callers set only the flag bytes; bytes 0–5 are left for it before the first
        /// flag at offset 6.
        /// </summary>
        [FieldOffset(0)] private StatusHeader head;

        /// <summary>
        /// U1 marshals the bool as a single byte; default bool marshalling uses four bytes, which
        /// would overlap the next offsets.
        /// </summary>
        [FieldOffset(6)] [MarshalAs(UnmanagedType.U1)]
        public bool Switch_On;

        [FieldOffset(7)] [MarshalAs(UnmanagedType.U1)]
        public bool Enable_Voltage;

        [FieldOffset(8)] [MarshalAs(UnmanagedType.U1)]
        public bool Quick_Stop;

        [FieldOffset(9)] [MarshalAs(UnmanagedType.U1)]
        public bool Enable_operation;

        [FieldOffset(10)] [MarshalAs(UnmanagedType.U1)]
        public bool New_Setpoint;

        [FieldOffset(11)] [MarshalAs(UnmanagedType.U1)]
        public bool Change_Set_Imediatly;

        [FieldOffset(12)] [MarshalAs(UnmanagedType.U1)]
        public bool Abs_Rel;

        [FieldOffset(13)] [MarshalAs(UnmanagedType.U1)]
        public bool Fault_Reset;

        [FieldOffset(14)] [MarshalAs(UnmanagedType.U1)]
        public bool Stop;

        /// <summary>
        /// The reserved and manufacturer-specific bytes fill the layout out to the declared 22-byte
        /// size.
        /// </summary>
        [FieldOffset(15)] [MarshalAs(UnmanagedType.U1)]
        public bool reserved_1;

        [FieldOffset(16)] [MarshalAs(UnmanagedType.U1)]
        public bool reserved_2;

        [FieldOffset(17)] [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        [FieldOffset(18)] [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;

        [FieldOffset(19)] [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_3;

        [FieldOffset(20)] [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_4;

        [FieldOffset(21)] [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_5;
    }
}
