/*
 * Shares one static list of CDUFixData, null until some code assigns it.
 */
using ObdeTro;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainInvoker
    {
        internal static List<CDUFixData> parentVersion;
    }
}
