/*
 * Outcome of an operation: None at 0, then completed, error, timed out and aborted.
 */
namespace FlightSimInterop
{
    internal enum OperationResult
    {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4,
    }
}
