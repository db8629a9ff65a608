/*
 * An enumerable collection that adds items, tries to take one through TryTake's bool result, and
 * looks up an item's index.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IItemQueue<T0> : IEnumerable<T0>, System.Collections.IEnumerable
    {
        void Add(T0 p0);

        bool TryTake(out T0 p0);

        int IndexOf(object p0);
    }
}
