/*
 * Four kinds numbered 0 to 3; GOAL is zero and so the default.
 */
namespace App.Sequences;
internal enum WaypointKind
{
	GOAL,
	MISSION_OBJECTIVE,
	FLIGHT_SEGMENT,
	LANDING_TRIGGER
}
