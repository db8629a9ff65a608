/*
 * An ArrayList that starts out holding just the given node.
 */
using System.Collections;

namespace FlightSimBridge
{
	internal sealed class NodeList : ArrayList
	{
		internal NodeList(TreeNode2 node)
		{
			Add(node);
		}
	}
}
