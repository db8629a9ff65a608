/*
 * Shares one writable static ISwitch slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class EditorProvider
    {
        internal static ISwitch parentVersion;
    }
}
