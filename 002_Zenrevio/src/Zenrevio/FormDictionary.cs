using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormDictionary
    {
        internal readonly static FormDictionary parentVersion;
    }
}
