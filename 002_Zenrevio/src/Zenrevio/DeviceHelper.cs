using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceHelper
    {
        internal readonly static DeviceHelper parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal OutlineEventArgs Invoke()
        {
            throw new System.NotSupportedException("DeviceHelper: hidden body");
        }
    }
}
