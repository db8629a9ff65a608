/*
 * Four condition tests: true, false, null and not null.
 */
namespace FlightSimInterop {
  internal enum ConditionState : int {
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3,
  }
}
