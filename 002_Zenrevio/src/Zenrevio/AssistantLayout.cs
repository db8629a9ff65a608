using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantLayout
    {
        internal readonly static AssistantLayout parentVersion;
    }
}
