/*
 * Holds one readonly static field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BitmapScope
    {
        internal readonly static BitmapScope parentVersion;
    }
}
