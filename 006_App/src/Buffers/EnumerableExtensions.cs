/*
 * Adds a ForEach extension that runs an action on each item of a sequence, in enumeration order.
 */
using System.Collections.Generic;

namespace Buffers
{
    internal static class EnumerableExtensions
    {
        internal static void ForEach<T0>(this IEnumerable<T0> items, System.Action<T0> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
