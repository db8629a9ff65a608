/*
 * AIRPLANE aliases AIRCRAFT at 2, so HELICOPTER continues at 3 and WEAPON ends at 6.
 */
namespace FlightSimInterop;

internal enum TrafficObjectCategory
{
	USER,
	ALL,
	AIRCRAFT,
	AIRPLANE = 2,
	HELICOPTER,
	BOAT,
	GROUND,
	WEAPON
}
