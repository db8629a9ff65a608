/*
 * Holds one writable static ISDKClient slot, at its default until assigned.
 */
using CyvoTor;

namespace ZenreVio
{
    sealed class AddinFactory
    {
        internal static ISDKClient parentVersion;
    }
}
