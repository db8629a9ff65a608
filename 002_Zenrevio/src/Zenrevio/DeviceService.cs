using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceService
    {
        internal readonly static DeviceService parentVersion;
    }
}
