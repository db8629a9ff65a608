/*
 * Shares one writable static ControlStack slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EmulatorStack
    {
        internal static ControlStack parentVersion;
    }
}
