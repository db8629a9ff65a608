/*
 * Shares one static list of GlobalEntityId, null until some code assigns it.
 */
using BeldaLor;
using System.Collections.Generic;

namespace ZenreVio
{
    internal sealed class DiskStack
    {
        internal static List<GlobalEntityId> parentVersion;
    }
}
