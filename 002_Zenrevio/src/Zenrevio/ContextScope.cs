/*
 * Holds one writable static PortOption slot, at its default until set.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ContextScope
    {
        internal static PortOption parentVersion;
    }
}
