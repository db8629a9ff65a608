/*
 * Holds one static readonly field of its own type, which starts null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AddinScope
    {
        internal readonly static AddinScope parentVersion;
    }
}
