using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentLoader
    {
        internal readonly static ComponentLoader parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal string Invoke(Core.PluginTree p0)
        {
            throw new System.NotSupportedException("ComponentLoader: hidden body");
        }
    }
}
