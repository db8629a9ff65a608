/*
 * Links a node to the next and previous nodes; the covariant generic form re-declares both links
 * with its own element type.
 */
namespace AircraftSystems
{
	internal interface ILinkedNode
	{
		ILinkedNode Next { get; }

		ILinkedNode Previous { get; }
	}
	internal interface ILinkedNode<out T0> : ILinkedNode
	{
		new ILinkedNode<T0> Next { get; }

		new ILinkedNode<T0> Previous { get; }
	}
}
