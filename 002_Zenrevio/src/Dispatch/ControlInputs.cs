/*
 * Eleven-byte explicit-layout record of eight one-byte switch flags at offsets 0 to 7, followed by
 * a spare byte and a 16-bit word. It is laid out so it can be marshaled byte for byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 11)]
	public struct ControlInputs
	{
		/// <summary>
		/// U1 marshals each bool as a single byte, so each flag fills one offset and no neighbour
		/// overlaps it.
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

		/// <summary>
		/// resWord covers bytes 9 and 10, ending exactly at the declared Size of 11.
		/// </summary>
		[FieldOffset(9)]
		public short resWord;
	}
}
