/*
 * Kinds of navigation object; COUNT's value of 5 equals the number of kinds declared before it.
 */
namespace FlightDataBridge;

internal enum NavaidType3
{
	AIRPORT,
	WAYPOINT,
	NDB,
	VOR,
	TACAN,
	COUNT
}
