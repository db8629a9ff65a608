/*
 * Read-only indexed list. Each of its editing operations returns a list of the same interface
 * instead of void, so callers must keep the returned instance. The searches, Remove, Union and
 * Replace take explicit comparers, which leaves the equality rules to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.Codec
{
    internal interface IImmutableList<T0> : IEnumerable<T0>, IEnumerable, IReadOnlyList<T0>, IReadOnlyCollection<T0>
    {
        IImmutableList<T0> Clone();
        int IndexOf(T0 item, int index, int count, IEqualityComparer<T0> comparer);
        int LastIndexOf(T0 item, int index, int count, IEqualityComparer<T0> comparer);
        IImmutableList<T0> Add(T0 item);
        IImmutableList<T0> AddRange(IEnumerable<T0> items);
        IImmutableList<T0> Insert(int index, T0 item);
        IImmutableList<T0> InsertRange(int index, IEnumerable<T0> items);
        IImmutableList<T0> Remove(T0 item, IEqualityComparer<T0> comparer);
        IImmutableList<T0> RemoveAll(Predicate<T0> match);
        IImmutableList<T0> Union(IEnumerable<T0> items, IEqualityComparer<T0> comparer);
        /// <summary>
        /// RemoveRange takes a start index and a count, whereas RemoveAt takes a single index.
        /// </summary>
        IImmutableList<T0> RemoveRange(int index, int count);
        IImmutableList<T0> RemoveAt(int index);
        IImmutableList<T0> SetItem(int index, T0 value);
        IImmutableList<T0> Replace(T0 oldValue, T0 newValue, IEqualityComparer<T0> comparer);
    }
}
