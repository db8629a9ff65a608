/*
 * Declares one static readonly self-typed reference, which starts as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkList
    {
        internal readonly static BookmarkList parentVersion;
    }
}
