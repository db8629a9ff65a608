/*
 * Holds one writable static AddinTable slot, at its default until set.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientSettings
    {
        internal static AddinTable parentVersion;
    }
}
