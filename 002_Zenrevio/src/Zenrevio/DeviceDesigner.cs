using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceDesigner
    {
        internal readonly static DeviceDesigner parentVersion;
    }
}
