/*
 * Holds a single static readonly field of its own type, starting as null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FunctionProvider
    {
        internal readonly static FunctionProvider parentVersion;
    }
}
