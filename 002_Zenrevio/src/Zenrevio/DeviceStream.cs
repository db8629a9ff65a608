/*
 * Shares one writable static FunctionOptions slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceStream
    {
        internal static FunctionOptions parentVersion;
    }
}
