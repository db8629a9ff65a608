/*
 * Shares one writable static Core.ServerManager slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionInfo
    {
        internal static Core.ServerManager parentVersion;
    }
}
