/*
 * Holds a static three-level jagged float array; each level needs separate allocation.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineSettings
    {
        internal static float[][][] parentVersion;
    }
}
