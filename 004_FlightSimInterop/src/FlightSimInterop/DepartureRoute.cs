/*
 * Departure route choices; NONE comes last with value 6, not 0.
 */
namespace FlightSimInterop
{
	internal enum DepartureRoute
	{
		REMAIN_IN_PATTERN,
		DEPART_STRAIGHT_OUT,
		DEPART_NORTH,
		DEPART_SOUTH,
		DEPART_EAST,
		DEPART_WEST,
		NONE
	}
}
