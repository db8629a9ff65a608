/*
 * Shares one writable static GlobalEntityId slot, at its default until assigned.
 */
using BeldaLor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantEditor
    {
        internal static GlobalEntityId parentVersion;
    }
}
