/*
 * Its Left and Right hide the untyped ones of IBinaryNode, and T is covariant.
 */
using System.Runtime.CompilerServices;

namespace CduClient
{
    internal interface IBinaryNode<out T> : IBinaryNode
    {
        IBinaryNode<T> Left { get; }

        IBinaryNode<T> Right { get; }
    }
}
