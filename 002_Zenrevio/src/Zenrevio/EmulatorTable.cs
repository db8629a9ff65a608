/*
 * Declares a single readonly static self-typed reference, left null.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EmulatorTable
    {
        internal readonly static EmulatorTable parentVersion;
    }
}
