using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseProvider
    {
        internal readonly static DatabaseProvider parentVersion;
    }
}
