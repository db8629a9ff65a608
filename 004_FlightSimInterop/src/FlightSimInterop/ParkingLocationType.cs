/*
 * Location kinds: NONE (0), PARKING (1) or RUNWAY (2).
 */
namespace FlightSimInterop
{
	internal enum ParkingLocationType
	{
		NONE,
		PARKING,
		RUNWAY
	}
}
