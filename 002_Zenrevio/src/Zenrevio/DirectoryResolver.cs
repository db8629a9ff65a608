/*
 * Shares one writable static SafeSerialPort slot, at its default until assigned.
 */
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class DirectoryResolver
    {
        internal static SafeSerialPort parentVersion;
    }
}
