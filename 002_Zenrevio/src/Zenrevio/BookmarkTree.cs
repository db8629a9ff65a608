/*
 * Shares one writable static DiskScope slot, at its default until assigned.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BookmarkTree
    {
        internal static DiskScope parentVersion;
    }
}
