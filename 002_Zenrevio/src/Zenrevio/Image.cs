using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class Image
    {
        internal readonly static Image parentVersion;
    }
}
