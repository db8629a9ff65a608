/*
 * Adds covariant typed Next and Previous members, which hide the untyped ones.
 */
namespace Interop
{
	internal interface ILinkedNode<out T> : ILinkedNode
	{
		new ILinkedNode<T> Next { get; }

		new ILinkedNode<T> Previous { get; }
	}
}
