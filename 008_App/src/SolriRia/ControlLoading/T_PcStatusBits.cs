/*
 * Holds eight status flags as one byte each at offsets 0 to 7, then a spare byte and a spare
 * 16-bit word, the same eleven-byte shape as the command bits.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
	[StructLayout(LayoutKind.Explicit, Size = 11)]
	[Serializable]
	public struct T_PcStatusBits
	{
		[FieldOffset(0)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbTrimDn;


		[FieldOffset(1)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbTrimUp;

		[FieldOffset(2)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbAutoPilot;

		[FieldOffset(3)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbPushToTalk;

		[FieldOffset(4)]
		[MarshalAs(UnmanagedType.U1)]
		public bool autopilotOff;

		/// <summary>
		/// bit5 and bit6 have no named meaning, but they keep Drive_Fault at offset 7.
		/// </summary>
		[FieldOffset(5)]
		[MarshalAs(UnmanagedType.U1)]
		public bool bit5;

		[FieldOffset(6)]
		[MarshalAs(UnmanagedType.U1)]
		public bool bit6;

		[FieldOffset(7)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Drive_Fault;

		[FieldOffset(8)]
		public byte resByte;

		[FieldOffset(9)]
		public Int16 resWord;
	}
}
