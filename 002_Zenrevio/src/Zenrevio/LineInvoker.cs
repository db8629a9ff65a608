using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineInvoker
    {
        internal readonly static LineInvoker parentVersion;
    }
}
