using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConfigDictionary
    {
        internal readonly static ConfigDictionary parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal ActionAttribute Invoke(Core.ServerManager p0)
        {
            throw new System.NotSupportedException("ConfigDictionary: hidden body");
        }
    }
}
