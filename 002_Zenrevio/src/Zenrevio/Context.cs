/*
 * Holds one static readonly field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class Context
    {
        internal readonly static Context parentVersion;
    }
}
