/*
 * Shares one static dictionary from int to bool arrays, null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Schema;

namespace ZenreVio
{
    sealed class MemoryContext
    {
        internal static Dictionary<int, bool[]> parentVersion;
    }
}
