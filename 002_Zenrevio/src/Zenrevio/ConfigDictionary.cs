using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConfigDictionary
    {
        internal readonly static ConfigDictionary parentVersion;
    }
}
