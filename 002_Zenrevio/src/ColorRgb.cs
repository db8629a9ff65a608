/// <summary>
/// Three byte channels, each 0 to 255, for red, green and blue.
/// </summary>
internal struct ColorRgb
{
	public byte Red;

	public byte Green;

	public byte Blue;
}
