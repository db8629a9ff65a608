/*
 * Keeps one static readonly self-typed field, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AspectFactory
    {
        internal readonly static AspectFactory parentVersion;
    }
}
