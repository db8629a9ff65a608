/*
 * Single-method contract whose GetResult hands back an IExecutionResult to callers.
 */
namespace FlightSimBridge
{
    internal interface IResultProvider
    {
        IExecutionResult GetResult();
    }
}
