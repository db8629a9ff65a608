/*
 * Declares one static readonly self-typed field, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantFactory
    {
        internal readonly static AssistantFactory parentVersion;
    }
}
