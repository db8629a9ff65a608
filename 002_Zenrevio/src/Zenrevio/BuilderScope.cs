using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderScope
    {
        internal readonly static BuilderScope parentVersion;
    }
}
