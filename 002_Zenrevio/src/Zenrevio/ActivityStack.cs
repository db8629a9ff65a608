using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivityStack
    {
        internal readonly static ActivityStack parentVersion;
    }
}
