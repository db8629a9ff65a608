/*
 * Chain takes the next handler and returns an IHandlerChain, which allows handlers to be linked
 * fluently.
 */
namespace FlightSimInterop
{
    internal interface IHandlerChain
    {
        IHandlerChain Chain(IHandlerChain next);
    }
}
