/*
 * Holds a single readonly static field of its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AspectHelper
    {
        internal readonly static AspectHelper parentVersion;
    }
}
