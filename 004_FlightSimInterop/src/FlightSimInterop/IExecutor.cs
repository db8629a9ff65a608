/*
 * Single-method contract for running an action that takes no arguments and returns nothing.
 */
namespace FlightSimInterop
{
    internal interface IExecutor
    {
        void Execute();
    }
}
