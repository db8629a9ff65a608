/*
 * Holds a per-thread cache mapping types to objects.
 */
using System;
using System.Collections.Generic;

namespace FlightSimInterop
{
    internal static class ThreadLocalServices
    {
        /// <summary>
        /// Each thread gets its own field, starting null, so each thread must create its
        /// dictionary.
        /// </summary>
        [ThreadStatic]
        internal static Dictionary<Type, object> ServiceCache;
    }
}
