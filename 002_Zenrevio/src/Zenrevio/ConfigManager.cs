/*
 * Shares one writable static OutlineTree slot, at its default until assigned.
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConfigManager
    {
        internal static OutlineTree parentVersion;
    }
}
