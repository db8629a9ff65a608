#pragma warning disable CS1591

namespace FlightSimInterop
{
    /// <summary>
    /// Values are fixed explicitly, so these numbers can be stored or compared across builds; only
    /// Completed means success.
    /// </summary>
    internal enum RequestState
    {
        // Summary:
        //     Pending
        Pending = 0,
        // Summary:
        //     Transfer completed without any trouble
        Completed = 1,
        // Summary:
        //     Error occurred during transfer (and all error handler failed)
        Error = 2,
        // Summary:
        //     Transfer timed out.
        TimedOut = 3,
        // Summary:
        //     Transfer was cancelled
        Cancelled = 4,
        // Summary:
        //     For bulk/interrupt endpoints: halt condition detected (endpoint stalled). For control
        //     endpoints: control request not supported
        Stall = 5,
        // Summary:
        //     Device was disconnected
        NoDevice = 6,
        // Summary:
        //     Device sent more data than requested
        Overflow = 7
    }
}
