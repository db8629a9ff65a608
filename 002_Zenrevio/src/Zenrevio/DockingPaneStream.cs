/*
 * Declares a single readonly static self-typed field, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DockingPaneStream
    {
        internal readonly static DockingPaneStream parentVersion;
    }
}
