/*
 * Holds one static UdpClient, null until some code assigns it.
 */
using System.Runtime.CompilerServices;
using System.Net.Sockets;

namespace ZenreVio
{
    sealed class EditorToken
    {
        internal static UdpClient parentVersion;
    }
}
