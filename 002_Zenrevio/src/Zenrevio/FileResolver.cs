/*
 * Shares one writable static ATA slot, at its default until assigned.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class FileResolver
    {
        internal static ATA parentVersion;
    }
}
