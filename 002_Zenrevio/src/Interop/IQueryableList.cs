/*
 * Describes a read-only list with List<T>-style query, search and copy members.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Interop
{
	internal interface IQueryableList<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		/// <summary>
		/// ConvertAll, GetRange and FindAll return an ImmutableList instead of a mutable list.
		/// </summary>
		ImmutableList<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);

		void ForEach(Action<T> action);

		ImmutableList<T> GetRange(int index, int count);

		/// <summary>
		/// AddRange and ForEach return void, unlike the query members.
		/// </summary>
		void AddRange(T[] array);

		void CopyTo(T[] array, int arrayIndex);

		/// <summary>
		/// CopyRangeTo copies count items from index into array, starting at arrayIndex.
		/// </summary>
		void CopyRangeTo(int index, T[] array, int arrayIndex, int count);

		bool Exists(Predicate<T> match);

		T Find(Predicate<T> match);

		ImmutableList<T> FindAll(Predicate<T> match);

		int FindIndex(Predicate<T> match);

		/// <summary>
		/// The FindIndex and FindLastIndex overloads narrow the search by start index and by count.
		/// </summary>
		int FindIndex(int startIndex, Predicate<T> match);

		int FindIndex(int startIndex, int count, Predicate<T> match);

		T FindLast(Predicate<T> match);

		int FindLastIndex(Predicate<T> match);

		int FindLastIndex(int startIndex, Predicate<T> match);

		int FindLastIndex(int startIndex, int count, Predicate<T> match);

		bool TrueForAll(Predicate<T> match);

		/// <summary>
		/// The BinarySearch overloads take an optional comparer and an index and count window.
		/// </summary>
		int BinarySearch(T item);

		int BinarySearch(T item, IComparer<T> comparer);

		int BinarySearch(int index, int count, T item, IComparer<T> comparer);
	}
}
