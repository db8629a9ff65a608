/*
 * Holds one static readonly reference to its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class IconStream
    {
        internal readonly static IconStream parentVersion;
    }
}
