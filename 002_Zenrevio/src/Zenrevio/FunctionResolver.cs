/*
 * Keeps one readonly static reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FunctionResolver
    {
        internal readonly static FunctionResolver parentVersion;
    }
}
