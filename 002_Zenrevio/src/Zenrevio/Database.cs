/*
 * Holds one static IPEndPoint, null until some code assigns it.
 */
using System.Net;

namespace ZenreVio
{
    internal sealed class Database
    {
        internal static IPEndPoint parentVersion;
    }
}
