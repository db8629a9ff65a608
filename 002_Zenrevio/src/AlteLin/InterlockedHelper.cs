/*
 * Updates a shared variable atomically by applying a transform; the int overload forwards to a
 * resolved delegate.
 */
using System;
using System.Threading;

namespace AlteLin
{
    internal static class InterlockedHelper
    {
        public static T Update<T>(ref T location, Func<T, T> transform) where T : class
        {
            T current, updated;
            do
            {
                current = location;
                updated = transform(current);
            } while ((object)current != Interlocked.CompareExchange(ref location, updated, current));
            return updated;
        }

        public static int Update(ref int location, Func<int, int> transform)
        {
            return ((AtomicUpdater)(object)Module1.Invoke(11633))(ref location, transform);
        }

        delegate int AtomicUpdater(ref int location, Func<int, int> transform);
    }
}
