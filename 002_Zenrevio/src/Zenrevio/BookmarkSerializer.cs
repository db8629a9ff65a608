/*
 * Holds one readonly static field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkSerializer
    {
        internal readonly static BookmarkSerializer parentVersion;
    }
}
