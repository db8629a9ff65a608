/*
 * Byte-packed header of ten fields in fixed order; Alignment is an int-based enum, so it takes
 * four bytes here.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RecordHeader
{
	public HeaderTag Header;

	public uint Version;

	public uint Length;

	public int Position;

	public LayoutSpec Layout;

	public ParkingType Format;

	public uint Attributes;

	public OptionSet Options;

	public Alignment Alignment;

	public SurfaceKind Behavior;
}
