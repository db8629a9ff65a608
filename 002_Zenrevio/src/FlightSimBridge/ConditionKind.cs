/*
 * Four condition tests: a value is true, false, null, or not null.
 */
namespace FlightSimBridge;

internal enum ConditionKind {
  IS_TRUE = 0,
  IS_FALSE = 1,
  IS_NULL = 2,
  IS_NOT_NULL = 3,
}
