/*
 * Stores one static string enumerator, shared program-wide and null until assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ConnectionQueue
    {
        internal static IEnumerator<string> parentVersion;
    }
}
