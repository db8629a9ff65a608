/*
 * Declares one readonly static self-typed field, null without an initializer.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkCollection
    {
        internal readonly static BookmarkCollection parentVersion;
    }
}
