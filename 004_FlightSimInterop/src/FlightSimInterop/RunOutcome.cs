/*
 * Outcome of a run, FAILED at 0 as the default, then CRASHED and SUCCEEDED.
 */
namespace FlightSimInterop
{
    internal enum RunOutcome
    {
        FAILED = 0,
        CRASHED,
        SUCCEEDED
    }
}
