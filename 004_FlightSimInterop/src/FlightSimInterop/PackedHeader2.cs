/*
 * Packed eight-byte header: three 2-byte fields come first, then Level at byte 6 and Channel at
 * byte 7.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedHeader2
{
	public ushort Id;

	public short OffsetX;

	public short OffsetY;

	public byte Level;

	public byte Channel;
}
