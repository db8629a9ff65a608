/*
 * An eight-byte request: the shared header, then a 16-bit ID kept apart from the header's own ID.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	[Serializable]
	public struct T_Request
	{
		[FieldOffset(0)]
		public T_Header head; // 6 Byte

		[FieldOffset(6)]
		public Int16 ID; // 2 Byte
	}
}
