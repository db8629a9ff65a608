using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionSettings
    {
        internal readonly static ConnectionSettings parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(OutlineEventArgs p0)
        {
            throw new System.NotSupportedException("ConnectionSettings: hidden body");
        }
    }
}
