/*
 * Four error-handling choices; Throw is zero, so it is the default.
 */
namespace FlightSimBridge
{
	internal enum ErrorHandling
	{
		Throw,
		Skip,
		Retry,
		InvokeErrorEvent
	}
}
