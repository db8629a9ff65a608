/*
 * Shares one writable static Indicator slot, at its default until assigned.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class AssemblyService
    {
        internal static Indicator parentVersion;
    }
}
