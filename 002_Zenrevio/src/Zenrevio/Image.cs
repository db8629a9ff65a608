/*
 * Keeps one static readonly ImageHolder field that has no initializer, so it is null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ImageHolder
    {
        internal readonly static ImageHolder parentVersion;
    }
}
