using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AspectSet
    {
        internal readonly static AspectSet parentVersion;
    }
}
