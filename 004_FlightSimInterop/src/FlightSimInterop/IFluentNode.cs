/*
 * Contract for nodes that combine with another node into a resulting node.
 */
namespace FlightSimInterop
{
    internal interface IFluentNode
    {
        IFluentNode Combine(IFluentNode other);
    }
}
