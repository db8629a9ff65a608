/*
 * Declares a list whose changing operations return a new IImmutableList instead of void, so
 * callers must keep the returned list. Read access comes from IReadOnlyList. Removals and searches
 * take an explicit IEqualityComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DictionaryViews
{
    internal interface IImmutableList<T> : IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        IImmutableList<T> Clone();
        /// <summary>
        /// Searches count items starting at index, comparing items with the given comparer.
        /// </summary>
        int LastIndexOf(T item, int index, int count, IEqualityComparer<T> equalityComparer);
        int IndexOf(T item, int index, int count, IEqualityComparer<T> equalityComparer);
        IImmutableList<T> Add(T value);
        IImmutableList<T> AddRange(IEnumerable<T> items);
        IImmutableList<T> Insert(int index, T element);
        IImmutableList<T> InsertRange(int index, IEnumerable<T> items);
        IImmutableList<T> Remove(T value, IEqualityComparer<T> equalityComparer);
        IImmutableList<T> RemoveAll(Predicate<T> match);
        IImmutableList<T> RemoveRange(IEnumerable<T> items, IEqualityComparer<T> equalityComparer);
        /// <summary>
        /// Removes count items starting at index, unlike the overload above, which removes the
        /// given items by comparer.
        /// </summary>
        IImmutableList<T> RemoveRange(int index, int count);
        IImmutableList<T> RemoveAt(int index);
        IImmutableList<T> SetItem(int index, T value);
        IImmutableList<T> Replace(T oldValue, T newValue, IEqualityComparer<T> equalityComparer);
    }
}
