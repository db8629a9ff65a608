using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentLoader
    {
        internal readonly static ComponentLoader parentVersion;
    }
}
