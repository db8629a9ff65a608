/*
 * Declares one readonly static reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AddinTree
    {
        internal static readonly AddinTree parentVersion;
    }
}
