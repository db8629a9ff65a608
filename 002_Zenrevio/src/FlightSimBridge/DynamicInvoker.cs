/*
 * Invokes a function on a target with a variable argument list, returning TResult.
 */
namespace FlightSimBridge;

internal delegate TResult DynamicInvoker<T, TResult>(T target, params object[] args);
