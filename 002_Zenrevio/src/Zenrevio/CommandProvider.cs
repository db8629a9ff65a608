/*
 * Keeps one static readonly field of its own type, initially null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class CommandProvider
    {
        internal readonly static CommandProvider parentVersion;
    }
}
