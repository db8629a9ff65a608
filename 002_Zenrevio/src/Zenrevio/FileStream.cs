using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FileStream
    {
        internal readonly static FileStream parentVersion;
    }
}
