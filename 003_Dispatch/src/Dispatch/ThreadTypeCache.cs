/*
 * Keeps one dictionary from types to objects for each thread.
 */
using System;
using System.Collections.Generic;

namespace Dispatch
{
    internal static class ThreadTypeCache
    {
        /// <summary>
        /// Each thread's field starts out null, and a field initializer would run for only one
        /// thread.
        /// </summary>
        [ThreadStatic]
        internal static Dictionary<Type, object> ObjectsByType;
    }
}
