/*
 * Holds eight command flags as one byte each at offsets 0 to 7, then a spare byte and a spare
 * 16-bit word, eleven bytes in all, at offset 6 of the command record.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
	[StructLayout(LayoutKind.Explicit, Size = 11)]
	[Serializable]
	public struct T_PcCommandBits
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
		/// resWord starts at the odd offset 9; explicit layout adds no padding, so the size stays
		/// 11.
		/// </summary>
		[FieldOffset(9)]
		public Int16 resWord;
	}
}
