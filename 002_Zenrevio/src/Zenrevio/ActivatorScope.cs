/*
 * Holds one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivatorScope
    {
        internal readonly static ActivatorScope parentVersion;
    }
}
