/*
 * Shares one writable static PrivateWaypoint slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientDictionary
    {
        internal static PrivateWaypoint parentVersion;
    }
}
