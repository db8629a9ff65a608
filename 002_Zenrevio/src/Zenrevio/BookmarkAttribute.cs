/*
 * Keeps one static readonly reference to its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkAttribute
    {
        internal readonly static BookmarkAttribute parentVersion;
    }
}
