/*
 * Keeps one readonly static field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class IconFactory
    {
        internal readonly static IconFactory parentVersion;
    }
}
