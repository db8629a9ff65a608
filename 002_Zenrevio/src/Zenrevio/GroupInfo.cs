/*
 * Holds one static TcpClient, null until some code assigns it.
 */
using System.Net.Sockets;

namespace ZenreVio
{
    internal sealed class GroupInfo
    {
        internal static TcpClient parentVersion;
    }
}
