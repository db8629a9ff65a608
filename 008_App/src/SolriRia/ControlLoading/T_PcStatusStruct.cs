/*
 * Lays out the status record: header, status bits, two 32-bit positions at 17 and 21, and a 16-bit
 * Slave_State at 25, for 6 + 11 + 4 + 4 + 2 = 27 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
	[StructLayout(LayoutKind.Explicit, Size = 27)]
	[Serializable]
	public struct T_PcStatusStruct
	{
		[FieldOffset(0)]
		public T_Header head;	//6 Bytes


		[FieldOffset(6)]
		public T_PcStatusBits bits;	// 11 Bytes

		[FieldOffset(17)]
		public Int32 ABS_Position;	// 4 Bytes

		[FieldOffset(21)]
		public Int32 Rel_Position;	// 4 Bytes

		[FieldOffset(25)]
		public UInt16 Slave_State;
		// Total size: 27 Bytes
	}
}
