/*
 * Outcome codes for an operation, with Pending as zero and therefore the default value.
 */
namespace FlightSimInterop
{
	internal enum OperationStatus
	{
		Pending,
		Completed,
		Error,
		TimedOut,
		Cancelled,
		Stall,
		NoDevice,
		Overflow
	}
}
