/*
 * Covariant node whose Previous and Next hide the base members with generic node types.
 */
namespace FlightSimInterop;

internal interface ITreeNode<out T0> : ITreeNode
{
	new ITreeNode<T0> Previous { get; }

	new ITreeNode<T0> Next { get; }
}
