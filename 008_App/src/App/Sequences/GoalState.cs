/*
 * Goal status values; zero, the default value, means pending.
 */
namespace App.Sequences
{
    internal enum GoalState
    {
        GOAL_PENDING = 0,
        GOAL_COMPLETED = 1,
        GOAL_FAILED = 2
    }
}
