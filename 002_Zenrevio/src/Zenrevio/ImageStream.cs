/*
 * Shares one writable static Lever slot, at its default until assigned.
 */
using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ImageStream
    {
        internal static Lever parentVersion;
    }
}
