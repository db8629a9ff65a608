using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FileFactory
    {
        internal readonly static FileFactory parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal System.Net.HttpStatusCode Invoke(Core.ServerManager p0)
        {
            throw new System.NotSupportedException("FileFactory: hidden body");
        }
    }
}
