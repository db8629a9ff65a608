using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DeviceDesigner
    {
        internal readonly static DeviceDesigner parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal System.Collections.Generic.IList<CyvoTor.ReleasesData> Invoke(Core.ServerManager p0, string p1, bool p2)
        {
            throw new System.NotSupportedException("DeviceDesigner: hidden body");
        }
    }
}
