/*
 * Holds one writable static IANData slot, at its default until set.
 */
using ObdeTro;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConditionProvider
    {
        internal static IANData parentVersion;
    }
}
