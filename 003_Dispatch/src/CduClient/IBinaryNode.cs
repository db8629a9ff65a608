/*
 * Untyped binary tree node that exposes Left and Right children.
 */
using System.Runtime.CompilerServices;

namespace CduClient
{
    internal interface IBinaryNode
    {
        IBinaryNode Left { get; }

        IBinaryNode Right { get; }
    }
}
