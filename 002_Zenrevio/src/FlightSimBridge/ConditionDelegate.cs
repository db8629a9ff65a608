/*
 * A parameterless delegate that returns a boolean result when invoked.
 */
namespace FlightSimBridge;

internal delegate bool ConditionDelegate();
