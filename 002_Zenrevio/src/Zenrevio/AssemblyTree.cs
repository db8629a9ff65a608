/*
 * Holds one writable static Position slot, at its type's default until set.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssemblyTree
    {
        internal static Position parentVersion;
    }
}
