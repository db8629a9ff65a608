/*
 * Holds one readonly static reference to its own type, starting null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantOptions
    {
        internal readonly static AssistantOptions parentVersion;
    }
}
