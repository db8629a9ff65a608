/*
 * A node linked to a previous node and a next node, both exposed read-only.
 */
namespace FlightSimInterop;

internal interface ITreeNode
{
	ITreeNode Previous { get; }

	ITreeNode Next { get; }
}
