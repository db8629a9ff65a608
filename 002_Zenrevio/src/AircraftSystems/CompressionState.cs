/*
 * Four ordered states, NeedMore through FinishDone, valued 0 to 3.
 */
namespace AircraftSystems
{
	internal enum CompressionState
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}
}
