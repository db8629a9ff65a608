using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FileFactory
    {
        internal readonly static FileFactory parentVersion;
    }
}
