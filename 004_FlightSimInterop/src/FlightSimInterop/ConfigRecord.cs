/*
 * Plain value record of identifiers, text, flags and a byte array; copying the struct copies the
 * array reference, not its bytes.
 */
namespace FlightSimInterop;

internal struct ConfigRecord
{
	public int Id;

	public int Level;

	public int Index;

	public byte Mode;

	public string Title;

	public string Description;

	public string Path;

	public bool IsEnabled;

	public bool IsVisible;

	public byte Option1;

	public byte Option2;

	public byte Option3;

	public byte[] Data;

	public byte Tag;

	public byte Marker;

	public bool IsLocked;
}
