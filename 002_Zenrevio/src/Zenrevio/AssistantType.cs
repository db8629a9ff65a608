/*
 * Declares one readonly static self-typed field that has no initializer, so it is null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantType
    {
        internal readonly static AssistantType parentVersion;
    }
}
