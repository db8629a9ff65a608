/*
 * Declares task outcomes, goal progress states and clearance bit values.
 */
namespace Annotations
{
  internal enum TaskResult
  {
    COMPLETED,
    FAILED
  }

  internal enum GoalStatus
  {
    GOAL_PENDING,
    GOAL_COMPLETED,
    GOAL_FAILED
  }

  /// <summary>
  /// The values are powers of two, so they combine by OR; for example, IFR | LEFTTURN gives 9.
  /// </summary>
  internal enum ClearanceFlags
  {
    IFR = 1,
    CHANGED_ALT = 2,
    CHANGED_HDG = 4,
    LEFTTURN = 8,
    ATCLEAREDALT = 0x10,
    ASSIGNALTONMISSED = 0x20,
    INFLIGHTIFRREQUEST = 0x40,
    FIRSTAPPROACHASSIGNMENT = 0x80,
    DECLAREDPUBLISHEDMISSED = 0x100,
    ARRIVALDESCENT = 0x200
  }

}
