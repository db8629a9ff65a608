/*
 * Departure choices numbered implicitly from 0, so NONE is 6 and reordering the members changes
 * stored values.
 */
namespace FlightSimBridge;

internal enum DepartureMode
{
	REMAIN_IN_PATTERN,
	DEPART_STRAIGHT_OUT,
	DEPART_NORTH,
	DEPART_SOUTH,
	DEPART_EAST,
	DEPART_WEST,
	NONE
}
