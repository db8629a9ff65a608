/*
 * Names four deflate progress states numbered 0 to 3.
 */
namespace FlightSimInterop
{
    internal enum DeflateStatus
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3
    }
}
