using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DatabaseProvider
    {
        internal readonly static DatabaseProvider parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal CyvoTor.TheData Invoke(NetworkDictionary p0)
        {
            throw new System.NotSupportedException("DatabaseProvider: hidden body");
        }
    }
}
