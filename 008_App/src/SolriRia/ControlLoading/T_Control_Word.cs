/*
 * Mirrors a 16-bit drive control word as a 22-byte record. It has a six-byte header, then one byte
 * per control bit at offsets 6 to 21, so bit n sits at offset 6 + n. Each flag is marshaled as a
 * single byte, so turning the flags into a packed 16-bit word, or back, happens outside this
 * struct; the struct only fixes where each bit's byte lives.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    [Serializable]
    public struct T_Control_Word
    {

        /// <summary>
        /// The header is private, so callers set only the flags, but its six bytes still fill
        /// offsets 0 to 5 whenever the struct is marshaled as a block.
        /// </summary>
        [FieldOffset(0)]
        private T_Header head;


        // Inhalt des Control-Wortes
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Switch_On;					// Bit-0

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Enable_Voltage;				// Bit-1

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Quick_Stop;					// Bit-2

        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Enable_operation;			// Bit-3

        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean New_Setpoint;					// Bit-4

        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Change_Set_Imediatly;		// Bit-5

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Abs_Rel;						// Bit-6

        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Fault_Reset;					// Bit-7

        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Stop;						// Bit-8

        /// <summary>
        /// The two reserved bytes at 15 and 16 must stay even though they carry nothing, or every
        /// later flag would shift to the wrong offset.
        /// </summary>
        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean reserved_1;					// Bit-9

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean reserved_2;					// Bit-10

        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_1;		// Bit-11

        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_2;		// Bit-12

        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_3;		// Bit-13

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_4;		// Bit-14

        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1, SizeConst = 1)]
        public Boolean Manufacturer_Specific_5;		// Bit-15

    }
}
