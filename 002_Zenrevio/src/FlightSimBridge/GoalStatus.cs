/*
 * Goal outcome states: pending (0, the default), completed (1) or failed (2).
 */
namespace FlightSimBridge;

internal enum GoalStatus {
  GOAL_PENDING = 0,

  GOAL_COMPLETED = 1,

  GOAL_FAILED = 2,
}
