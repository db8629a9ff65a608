/*
 * Keeps one static readonly field of its own type that has no initializer, so it is null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DockingPaneStack
    {
        internal readonly static DockingPaneStack parentVersion;
    }
}
