/*
 * Holds one writable static object array, null until something assigns it.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssemblyConverter
    {
        internal static object[] parentVersion;
    }
}
