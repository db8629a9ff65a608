/*
 * Shares one writable static ImageStack slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderOptions
    {
        internal static ImageStack parentVersion;
    }
}
