/*
 * Outcome codes numbered 0 to 2, with FAILED as 0 and the default.
 */
namespace FlightSimInterop
{
    internal enum OutcomeKind
    {
        FAILED = 0,
        CRASHED = 1,
        SUCCEEDED = 2
    }
}
