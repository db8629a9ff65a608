/*
 * Parameterless delegate that yields a three-state answer: true, false or null.
 */
namespace FlightSimBridge;

public delegate bool? NullableBoolProvider();
