/*
 * Declares a list contract built on IReadOnlyList<T>. Its add, insert, remove, set and replace
 * members each return an IImmutableList2<T> rather than void, so callers take the result from the
 * return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IImmutableList2<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
    {
        IImmutableList2<T> Freeze();
        /// <summary>
        /// IndexOf and LastIndexOf search only the range given by a start index and a count,
        /// comparing items with the supplied comparer.
        /// </summary>
        int IndexOf(T item, int index, int count, IEqualityComparer<T> comparer);
        int LastIndexOf(T item, int index, int count, IEqualityComparer<T> comparer);
        IImmutableList2<T> Add(T value);
        IImmutableList2<T> AddRange(IEnumerable<T> items);
        IImmutableList2<T> Insert(int index, T element);
        IImmutableList2<T> InsertRange(int index, IEnumerable<T> items);
        IImmutableList2<T> Remove(T value, IEqualityComparer<T> comparer);
        IImmutableList2<T> RemoveAll(Predicate<T> match);
        IImmutableList2<T> Except(IEnumerable<T> items, IEqualityComparer<T> comparer);
        IImmutableList2<T> RemoveRange(int index, int count);
        IImmutableList2<T> RemoveAt(int index);
        IImmutableList2<T> SetItem(int index, T value);
        IImmutableList2<T> Replace(T oldValue, T newValue, IEqualityComparer<T> comparer);
    }
}
