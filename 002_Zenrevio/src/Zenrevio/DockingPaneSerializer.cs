using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DockingPaneSerializer
    {
        internal readonly static DockingPaneSerializer parentVersion;
    }
}
