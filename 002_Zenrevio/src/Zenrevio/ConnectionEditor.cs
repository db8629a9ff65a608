using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionEditor
    {
        internal readonly static ConnectionEditor parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(Core.ServerManager p0, System.Net.HttpStatusCode p1)
        {
            throw new System.NotSupportedException("ConnectionEditor: hidden body");
        }
    }
}
