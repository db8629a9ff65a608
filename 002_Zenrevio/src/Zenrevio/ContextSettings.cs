/*
 * Shares one writable static IVolatileWaypoint slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ContextSettings
    {
        internal static IVolatileWaypoint parentVersion;
    }
}
