/*
 * Five operation outcomes, with None as the zero default.
 */
namespace Dispatch
{
    internal enum OperationOutcome
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }
}
