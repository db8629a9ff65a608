/*
 * Holds one static PortOption enumerator, null until something assigns it.
 */
using CyvoTor;
using System.Collections;
using System.Collections.Generic;

namespace ZenreVio
{
    sealed class ActivityLoader
    {
        internal static IEnumerator<PortOption> parentVersion;
    }
}
