/*
 * Shares one writable static ClientQueue slot, at its default until assigned.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class AspectSerializer
    {
        internal static ClientQueue parentVersion;
    }
}
