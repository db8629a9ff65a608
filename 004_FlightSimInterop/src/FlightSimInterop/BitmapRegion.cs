/*
 * Two int coordinates followed by four short fields that describe a bitmap area.
 */
namespace FlightSimInterop;

internal struct BitmapRegion
{
	public int Left;

	public int Top;

	public short Stride;

	public short Depth;

	public short Flags;

	public short Reserved;
}
