/*
 * Shares one writable static ArmedFailure slot, at its default until assigned.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class ContextLoader
    {
        internal static ArmedFailure parentVersion;
    }
}
