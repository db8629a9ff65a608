/*
 * Shares one writable static WindVector slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentList
    {
        internal static WindVector parentVersion;
    }
}
