/*
 * Colour stored as three byte channels, each ranging from 0 to 255.
 */
namespace FlightSimInterop
{
	internal struct RgbColor
	{
		public byte Red;
		public byte Green;
		public byte Blue;
	}
}
