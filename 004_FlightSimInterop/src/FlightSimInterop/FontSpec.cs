/*
 * Font attributes. Under the default sequential layout, Height sits at offset 4, and three padding
 * bytes after CharSet put Width at 12.
 */
namespace FlightSimInterop;

internal struct FontSpec
{
	public byte Bold;

	public byte Italic;

	public byte Underline;

	public byte Strikeout;

	public int Height;

	public byte CharSet;

	public int Width;

	public int Escapement;

	public byte OutPrecision;

	public byte ClipPrecision;

	public byte Quality;

	public byte PitchAndFamily;

	public byte Family;

	public byte Antialias;

	public byte Reserved;
}
