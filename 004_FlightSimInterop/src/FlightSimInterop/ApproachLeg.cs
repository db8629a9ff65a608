/*
 * Lists approach legs: DOWNWIND is 0, BASE 1 and STRAIGHT_IN 2.
 */
namespace FlightSimInterop;

internal enum ApproachLeg
{
	DOWNWIND,
	BASE,
	STRAIGHT_IN
}
