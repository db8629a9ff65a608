/*
 * Holds a single static readonly field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkContext
    {
        internal readonly static BookmarkContext parentVersion;
    }
}
