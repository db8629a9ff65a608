/*
 * Stream progress stages in order: more input needed, block done, finish started and finish done.
 */
namespace Dispatch
{
	internal enum StreamProgress
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}
}
