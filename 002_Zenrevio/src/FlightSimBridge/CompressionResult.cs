/*
 * Four outcome codes, implicitly numbered 0 through 3 in declaration order.
 */
namespace FlightSimBridge
{
	internal enum CompressionResult
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}
}
