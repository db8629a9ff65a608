/*
 * Keeps a single static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkSet
    {
        internal readonly static BookmarkSet parentVersion;
    }
}
