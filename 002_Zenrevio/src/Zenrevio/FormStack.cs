using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormStack
    {
        internal readonly static FormStack parentVersion;
    }
}
