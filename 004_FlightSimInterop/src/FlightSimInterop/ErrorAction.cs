/*
 * Four responses to an error: throw, skip, retry, or raise an error event.
 */
namespace FlightSimInterop
{
    internal enum ErrorAction
    {
        Throw,
        Skip,
        Retry,
        InvokeErrorEvent
    }
}
