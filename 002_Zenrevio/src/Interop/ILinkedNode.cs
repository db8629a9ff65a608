/*
 * A node that links to its neighbours in both directions.
 */
namespace Interop
{
	internal interface ILinkedNode
	{
		ILinkedNode Next { get; }

		ILinkedNode Previous { get; }
	}
}
