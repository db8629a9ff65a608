/*
 * Navigation fix kinds; COUNT is 5, the number of real kinds listed before it.
 */
namespace FlightSimInterop;

internal enum NavFixType
{
	AIRPORT,
	WAYPOINT,
	NDB,
	VOR,
	TACAN,
	COUNT
}
