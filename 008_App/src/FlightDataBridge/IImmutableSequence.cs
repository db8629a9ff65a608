/*
 * Contract for an immutable list. Every modifying method returns a sequence, so callers must keep
 * the returned value rather than expect the current one to change. Search, remove, union and
 * replace take an explicit comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FlightDataBridge {
    internal interface IImmutableSequence<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable {
        IImmutableSequence<T> Reverse();
        /// <summary>
        /// The index and count limit the search to a window of the sequence.
        /// </summary>
        int IndexOf(T item, int index, int count, IEqualityComparer<T> comparer);
        int LastIndexOf(T item, int index, int count, IEqualityComparer<T> comparer);
        IImmutableSequence<T> Add(T value);
        IImmutableSequence<T> AddRange(IEnumerable<T> items);
        IImmutableSequence<T> Insert(int index, T element);
        IImmutableSequence<T> InsertRange(int index, IEnumerable<T> items);
        /// <summary>
        /// The comparer decides equality, so callers can supply non-default matching, such as
        /// case-insensitive strings.
        /// </summary>
        IImmutableSequence<T> Remove(T value, IEqualityComparer<T> comparer);
        /// <summary>
        /// Removal here is driven by a predicate rather than by equality.
        /// </summary>
        IImmutableSequence<T> RemoveAll(Predicate<T> match);
        IImmutableSequence<T> Union(IEnumerable<T> items, IEqualityComparer<T> comparer);
        IImmutableSequence<T> GetRange(int index, int count);
        IImmutableSequence<T> RemoveAt(int index);
        IImmutableSequence<T> SetItem(int index, T value);
        /// <summary>
        /// The comparer selects which element counts as oldValue.
        /// </summary>
        IImmutableSequence<T> Replace(T oldValue, T newValue, IEqualityComparer<T> comparer);
    }
}
