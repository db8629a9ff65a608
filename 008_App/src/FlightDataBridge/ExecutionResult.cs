/*
 * Outcome of a run: FAILED is 0 and so the default, CRASHED is 1 and SUCCEEDED is 2.
 */
namespace FlightDataBridge;

internal enum ExecutionResult
{
	FAILED = 0,
	CRASHED = 1,
	SUCCEEDED = 2
}
