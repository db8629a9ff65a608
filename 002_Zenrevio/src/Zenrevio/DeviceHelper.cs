using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceHelper
    {
        internal readonly static DeviceHelper parentVersion;
    }
}
