/*
 * Three outcomes; GOAL_PENDING is zero, so default values start pending.
 */
namespace FlightSimInterop;

internal enum GoalState
{
	GOAL_PENDING,
	GOAL_COMPLETED,
	GOAL_FAILED
}
