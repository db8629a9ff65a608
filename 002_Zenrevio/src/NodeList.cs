/*
 * An ArrayList that starts out holding the one given _soo0OkeubGBjWMZGt2dHEIgtGuA node.
 */
using System.Collections;

sealed class NodeList : ArrayList
{
	internal NodeList(_soo0OkeubGBjWMZGt2dHEIgtGuA node)
	{
		this.Add(node);
	}
}
