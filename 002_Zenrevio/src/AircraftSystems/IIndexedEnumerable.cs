/*
 * Covariant enumerable, so it can be treated as a sequence of a base type, that also exposes a
 * Count.
 */
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IIndexedEnumerable<out T0> : IEnumerable<T0>, IEnumerable
    {
        int Count { get; }
    }
}
