/*
 * Holds one writable static ClientEventArgs slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssemblyStack
    {
        internal static ClientEventArgs parentVersion;
    }
}
