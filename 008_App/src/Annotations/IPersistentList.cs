/*
 * Declares a read-only list whose every changing method returns an IPersistentList<T> instead of
 * void, so the result of each change is read from the returned list. Clear, Add, Insert, Remove,
 * SetItem and Replace all follow this pattern, and calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace Annotations {
    internal interface IPersistentList<T> : IReadOnlyList<T> {
        IPersistentList<T> Clear();
        /// <summary>
        /// Searches count items starting at index, using the given comparer to decide equality.
        /// </summary>
        Int32 IndexOf(T item, Int32 index, Int32 count, IEqualityComparer<T> equalityComparer);
        Int32 LastIndexOf(T item, Int32 index, Int32 count, IEqualityComparer<T> equalityComparer);

        IPersistentList<T> Add(T value);
        IPersistentList<T> AddRange(IEnumerable<T> items);
        IPersistentList<T> Insert(Int32 index, T element);
        IPersistentList<T> InsertRange(Int32 index, IEnumerable<T> items);
        /// <summary>
        /// Value-based removal and replacement take an explicit comparer to decide which items
        /// match.
        /// </summary>
        IPersistentList<T> Remove(T value, IEqualityComparer<T> equalityComparer);
        IPersistentList<T> RemoveAll(Predicate<T> match);
        IPersistentList<T> RemoveRange(IEnumerable<T> items, IEqualityComparer<T> equalityComparer);
        IPersistentList<T> RemoveRange(Int32 index, Int32 count);
        IPersistentList<T> RemoveAt(Int32 index);
        IPersistentList<T> SetItem(Int32 index, T value);
        IPersistentList<T> Replace(T oldValue, T newValue, IEqualityComparer<T> equalityComparer);
        }
    }
