using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionEditor
    {
        internal readonly static ConnectionEditor parentVersion;
    }
}
