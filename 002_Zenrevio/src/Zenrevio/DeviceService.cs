using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceService
    {
        internal readonly static DeviceService parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal LineContext Invoke()
        {
            throw new System.NotSupportedException("DeviceService: hidden body");
        }
    }
}
