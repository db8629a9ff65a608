/*
 * Shares one writable static Airport slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class IconScope
    {
        internal static CyvoTor.Airport parentVersion;
    }
}
