/*
 * Declares a single readonly static field of its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ImageDesigner
    {
        internal readonly static ImageDesigner parentVersion;
    }
}
