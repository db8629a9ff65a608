/*
 * Keeps one readonly static field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceTree
    {
        internal readonly static DeviceTree parentVersion;
    }
}
