/*
 * Six-byte serializable header made of three 16-bit fields pinned at byte offsets 0, 2 and 4.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge;

[Serializable]
[StructLayout(LayoutKind.Explicit, Size = 6)]
public struct RecordHeader
{
	[FieldOffset(0)]
	public short ID;

	[FieldOffset(2)]
	public short Version;

	[FieldOffset(4)]
	public short Size;
}
