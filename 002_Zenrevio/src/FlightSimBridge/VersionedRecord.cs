/*
 * Eight-byte record with a six-byte StatusHeader at offset 0 and TrailerId at offset 6.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	[Serializable]
	public struct VersionedRecord
	{
		[FieldOffset(0)]
		public StatusHeader head;

		[FieldOffset(6)]
		public short TrailerId;
	}
}
