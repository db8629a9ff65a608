/*
 * Holds a single readonly static reference to its own type, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class CommandInfo
    {
        internal readonly static CommandInfo parentVersion;
    }
}
