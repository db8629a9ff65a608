/*
 * Describes a 22-byte block for marshalling to and from native memory. It holds a header at offset
 * 0 and sixteen one-byte boolean flags at offsets 6 through 21. Because the layout is explicit,
 * each field's position comes from its FieldOffset and not its order in the source. Adding or
 * moving a field means choosing its offset by hand and keeping it within Size.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations {
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveControlWord {
        /// <summary>
        /// Private header at offset 0; the first flag starts at offset 6.
        /// </summary>
        [FieldOffset(0)]
        private StatusHeader head;
        /// <summary>
        /// U1 makes each bool one byte instead of the default four-byte BOOL, which is what lets
        /// the sixteen flags fit in bytes 6 to 21.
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
        /// The reserved flags still take offsets 15 and 16, so the manufacturer flags after them
        /// begin at 17.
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
        /// <summary>
        /// Last flag at offset 21 fills the final byte of the declared 22.
        /// </summary>
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_5;
    }
}
