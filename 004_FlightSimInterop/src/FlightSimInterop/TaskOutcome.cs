/*
 * Two outcomes; COMPLETED is zero, so default values read as completed.
 */
namespace FlightSimInterop;

internal enum TaskOutcome
{
	COMPLETED,
	FAILED
}
