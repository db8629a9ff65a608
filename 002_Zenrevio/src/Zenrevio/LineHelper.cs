/*
 * Stores one static NodeManager enumerator, shared program-wide and null until assigned.
 */
using CyvoTor;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineHelper
    {
        internal static IEnumerator<NodeManager> parentVersion;
    }
}
