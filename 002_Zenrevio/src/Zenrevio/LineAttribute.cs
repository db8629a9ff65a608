/*
 * Shares one static HardwareAddress array, null until some code assigns it.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineAttribute
    {
        internal static HardwareAddress[] parentVersion;
    }
}
