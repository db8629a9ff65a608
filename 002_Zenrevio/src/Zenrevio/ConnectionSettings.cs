using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionSettings
    {
        internal readonly static ConnectionSettings parentVersion;
    }
}
