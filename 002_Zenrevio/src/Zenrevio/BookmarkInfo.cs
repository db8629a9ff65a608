/*
 * Keeps one readonly static field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkInfo
    {
        internal readonly static BookmarkInfo parentVersion;
    }
}
