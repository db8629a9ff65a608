/*
 * Shares one writable static CircuitBreaker slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BitmapToken
    {
        internal static CircuitBreaker parentVersion;
    }
}
