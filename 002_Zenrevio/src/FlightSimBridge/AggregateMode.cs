/*
 * Two aggregation modes, Ng and Max; Ng is the zero default.
 */
namespace FlightSimBridge;

internal enum AggregateMode
{
  Ng = 0,
  Max = 1
}
