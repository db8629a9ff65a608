/*
 * Describes a read-only indexed list whose changes return a new sequence instead of altering the
 * receiver.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Interop
{
	internal interface IImmutableSequence<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		IImmutableSequence<T> Clone();

		/// <summary>
		/// Searches start at index and cover count items, comparing with the supplied equality
		/// comparer.
		/// </summary>
		int IndexOfRange(T item, int index, int count, IEqualityComparer<T> equalityComparer);

		int LastIndexOfRange(T item, int index, int count, IEqualityComparer<T> equalityComparer);

		/// <summary>
		/// Every modifying member returns an IImmutableSequence&lt;T&gt;, so callers must keep the
		/// returned instance to see the change.
		/// </summary>
		IImmutableSequence<T> Add(T value);

		IImmutableSequence<T> AddRange(IEnumerable<T> items);

		IImmutableSequence<T> Insert(int index, T element);

		IImmutableSequence<T> InsertRange(int index, IEnumerable<T> items);

		/// <summary>
		/// Remove, RemoveAllOf and Replace take a comparer to decide which items match.
		/// </summary>
		IImmutableSequence<T> Remove(T value, IEqualityComparer<T> equalityComparer);

		IImmutableSequence<T> RemoveAll(Predicate<T> match);

		IImmutableSequence<T> RemoveAllOf(IEnumerable<T> items, IEqualityComparer<T> equalityComparer);

		IImmutableSequence<T> RemoveRange(int index, int count);

		/// <summary>
		/// The index-based members address positions through the IReadOnlyList&lt;T&gt; indexer
		/// contract.
		/// </summary>
		IImmutableSequence<T> RemoveAt(int index);

		IImmutableSequence<T> SetItem(int index, T value);

		IImmutableSequence<T> Replace(T oldValue, T newValue, IEqualityComparer<T> equalityComparer);
	}
}
