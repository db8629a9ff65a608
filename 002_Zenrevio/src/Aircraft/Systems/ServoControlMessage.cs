/*
 * Lays out a 22-byte servo control message: the six-byte MessageHeader at offset 0, then sixteen
 * single-byte booleans at offsets 6 through 21, one per control bit. Explicit offsets fix every
 * byte's position, so the layout never depends on packing.
 */
using System;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct ServoControlMessage
    {
        [FieldOffset(0)]
        private MessageHeader head;
        /// <summary>
        /// U1 marshals each bool as a single byte holding 0 or 1; without it a bool marshals as a
        /// four-byte value and would overlap the fields at the next three offsets.
        /// </summary>
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_On;
        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Enable_Voltage;
        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_Stop;
        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Enable_operation;
        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool New_Setpoint;
        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Change_Set_Imediatly;
        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Abs_Rel;
        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault_Reset;
        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Stop;
        /// <summary>
        /// reserved_1 and reserved_2 take offsets 15 and 16, which keeps the manufacturer-specific
        /// flags at 17 through 21.
        /// </summary>
        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool reserved_1;
        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool reserved_2;
        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;
        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_3;
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_4;
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_5;
    }
}
