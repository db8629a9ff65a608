using System;
using System.Threading;

namespace FlightDataBridge
{
    internal static class ThreadSafeInit
    {
        /// <summary>Replaces location with update(location) atomically, retrying on a race; returns the new value.</summary>
        internal static int Apply(ref int location, Func<int, int> update)
        {
            while (true)
            {
                int current = Volatile.Read(ref location);
                int next = update(current);
                if (Interlocked.CompareExchange(ref location, next, current) == current)
                    return next;
            }
        }
    }
}
