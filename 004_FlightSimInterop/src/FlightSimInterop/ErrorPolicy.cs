/*
 * Four ways of handling an error; Throw is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum ErrorPolicy
    {
        Throw,
        Skip,
        Retry,
        InvokeErrorEvent
    }
}
