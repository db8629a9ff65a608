/*
 * Object categories numbered from USER at 0 to GROUND at 5, sharing values with
 * TrafficObjectCategory for every name the two have in common.
 */
namespace FlightSimInterop;

internal enum ObjectCategory2
{
	USER,
	ALL,
	AIRCRAFT,
	HELICOPTER,
	BOAT,
	GROUND
}
