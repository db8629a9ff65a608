/*
 * Byte-packed record of two bytes, two ushorts and two bytes, so it marshals to 8 bytes with no
 * padding.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FixedRecord
{
	public byte Kind;

	public byte Revision;

	public ushort Length;

	public ushort Count;

	public byte Offset;

	public byte Checksum;
}
