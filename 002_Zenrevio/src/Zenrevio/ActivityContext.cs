/*
 * Stores one static IPAddress enumerator, shared program-wide and null until assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivityContext
    {
        internal static IEnumerator<IPAddress> parentVersion;
    }
}
