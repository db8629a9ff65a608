/*
 * Casts an object to IPEndPoint. A DnsEndPoint throws InvalidCastException.
 */
using System.Net;

namespace ZenreVio
{
    internal sealed class StreamList  
    {
        
        internal static IPEndPoint DisableDisk(object parentVersion)
        {
            return (IPEndPoint)parentVersion;
        }
    }
}
