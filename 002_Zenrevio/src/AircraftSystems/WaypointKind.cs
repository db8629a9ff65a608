/*
 * Waypoint roles numbered 0 to 3, from GOAL to LANDING_TRIGGER.
 */
namespace AircraftSystems
{
	internal enum WaypointKind
	{
		GOAL,
		MISSION_OBJECTIVE,
		FLIGHT_SEGMENT,
		LANDING_TRIGGER
	}
}
