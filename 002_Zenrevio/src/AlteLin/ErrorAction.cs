/*
 * Ways to react to an error: throw, skip, retry or raise an error event.
 */
namespace AlteLin
{
    enum ErrorAction
    {
        Throw,

        Skip,

        Retry,

        InvokeErrorEvent
    }
}
