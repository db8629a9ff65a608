/*
 * Kinds of navigation point; COUNT is 4, the number of kinds listed before it.
 */
namespace AircraftSystems
{
	internal enum NavaidKind
	{
		AIRPORT,
		WAYPOINT,
		NDB,
		VOR,
		COUNT
	}
}
