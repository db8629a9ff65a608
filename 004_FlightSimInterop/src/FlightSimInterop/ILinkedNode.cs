/*
 * Contracts for nodes linked to a next and a previous node, in an untyped and a typed form.
 */
namespace FlightSimInterop
{
    internal interface ILinkedNode
    {
        ILinkedNode Next { get; }
        ILinkedNode Previous { get; }
    }

    /// <summary>
    /// The out modifier makes the typed form covariant, and new hides the base members, so
    /// implementers must supply both pairs, often one of them explicitly.
    /// </summary>
    internal interface ILinkedNode<out T> : ILinkedNode
    {
        new ILinkedNode<T> Next { get; }
        new ILinkedNode<T> Previous { get; }
    }
}
