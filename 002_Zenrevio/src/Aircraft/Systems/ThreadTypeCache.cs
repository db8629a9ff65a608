/*
 * A per-thread dictionary keyed by Type; it starts out null on each thread until assigned.
 */
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal static class ThreadTypeCache
    {
        [ThreadStatic]
        internal static Dictionary<Type, object> Entries;
    }
}
