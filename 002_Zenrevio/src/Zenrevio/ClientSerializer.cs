/*
 * Shares one writable static Navaid slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientSerializer
    {
        internal static CyvoTor.Navaid parentVersion;
    }
}
