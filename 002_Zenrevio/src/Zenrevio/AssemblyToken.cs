/*
 * Shares one writable static GroupInvoker slot, at its default until assigned.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssemblyToken
    {
        internal static GroupInvoker parentVersion;
    }
}
