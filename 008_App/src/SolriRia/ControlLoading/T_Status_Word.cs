/*
 * Mirrors a 16-bit drive status word in the same 22-byte shape as the control word. It has six
 * header bytes, then sixteen one-byte flags at offsets 6 to 21, with bit n at offset 6 + n.
 * Reading a packed status word into these flags, or the reverse, happens outside this struct,
 * which only fixes where each bit's byte lives.
 */
using System;
using System.Runtime.InteropServices;


namespace SolriRia.ControlLoading
{
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    [Serializable]
    public struct T_Status_Word
    {

        /// <summary>
        /// Private like the control word's header, so outside code reaches only the flags, though
        /// the header bytes are still marshaled with them.
        /// </summary>
        [FieldOffset(0)]
        private T_Header head;


        // Inhalt des Status-Wortes
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Ready_to_switch_on;		// Bit-0

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Switched_on;				// Bit-1

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Operation_enabled;		// Bit-2

        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Fault;					// Bit-3

        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Voltage_enabled;			// Bit-4

        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Quick_stop;				// Bit-5

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Switch_on_disabled;		// Bit-6

        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Warning;					// Bit-7

        /// <summary>
        /// Manufacturer_specific at bit 8 is a separate field from Manufacturer_Specific_1 and _2
        /// at bits 14 and 15. It is spelled with a lowercase s, so a case-sensitive search for the
        /// other two will not find it.
        /// </summary>
        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_specific;	// Bit-8

        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Remote;					// Bit-9

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Target_reached;			// Bit-10

        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Internal_Limit_active;	// Bit-11

        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Setpoint_acknowledge;	// Bit-12

        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Following_error;			// Bit-13

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_1;	// Bit-14

        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_2;	// Bit-15

    }

}
