/*
 * Keeps one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ContextSite
    {
        internal readonly static ContextSite parentVersion;
    }
}
