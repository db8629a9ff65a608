/*
 * Shares one writable static FunctionType slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DockingPaneTree
    {
        internal static FunctionType parentVersion;
    }
}
