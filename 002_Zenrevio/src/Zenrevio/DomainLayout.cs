using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainLayout
    {
        internal readonly static DomainLayout parentVersion;
    }
}
