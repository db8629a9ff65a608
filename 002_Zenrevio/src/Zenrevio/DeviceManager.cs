/*
 * Shares one writable static QueueType slot, at its default until assigned.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceManager
    {
        internal static QueueType parentVersion;
    }
}
