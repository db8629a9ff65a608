/*
 * Shares one writable static byte array, null until some code assigns it.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivatorDesigner
    {
        internal static byte[] parentVersion;
    }
}
