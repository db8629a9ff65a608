using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderScope
    {
        internal readonly static BuilderScope parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal int Invoke(Core.PluginTree.g p0, ToolboxQueue p1)
        {
            throw new System.NotSupportedException("BuilderScope: hidden body");
        }
    }
}
