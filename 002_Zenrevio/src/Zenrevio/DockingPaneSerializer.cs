using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DockingPaneSerializer
    {
        internal readonly static DockingPaneSerializer parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(OutlineHelper p0, bool p1, CyvoTor.TheData p2)
        {
            throw new System.NotSupportedException("DockingPaneSerializer: hidden body");
        }
    }
}
