/*
 * Serializable six-byte header of three shorts at explicit offsets 0, 2 and 4.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Explicit, Size = 6)]
	[Serializable]
	public struct StatusHeader
	{
		[FieldOffset(0)]
		public short Identifier;

		[FieldOffset(2)]
		public short Version;

		[FieldOffset(4)]
		public short Size;
	}
}
