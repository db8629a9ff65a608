/*
 * Shares one writable static ConditionSettings slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineSet
    {
        internal static ConditionSettings parentVersion;
    }
}
