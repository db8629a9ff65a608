/*
 * Names five operation outcomes numbered 0 to 4, with None as the zero default.
 */
namespace FlightSimInterop
{
    internal enum OperationStatus2
    {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4
    }
}
