/*
 * One dictionary per thread, which starts null on each thread until it is assigned.
 */
using System;
using System.Collections.Generic;

namespace AircraftSystems
{
    internal static class ThreadLocalRegistry
    {
        [ThreadStatic]
        internal static Dictionary<Type, object> Registry;
    }
}
