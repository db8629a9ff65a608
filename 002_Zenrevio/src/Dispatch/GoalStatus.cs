/*
 * Goal progress states; GOAL_PENDING is zero, so default values read as pending.
 */
namespace Dispatch
{
	internal enum GoalStatus
	{
    	GOAL_PENDING,
		GOAL_COMPLETED,
		GOAL_FAILED
	}
}
