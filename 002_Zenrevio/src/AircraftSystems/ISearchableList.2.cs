/*
 * Read-only indexed list contract extended with List<T>-style search, range, copy and conversion
 * members; subset and conversion results come back as ItemList rather than List<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface ISearchableList<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		ItemList<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);

		void ForEach(Action<T> action);

		ItemList<T> GetRange(int index, int count);

		/// <summary>
		/// AddRange is the only member here that adds items, and it takes an array rather than any
		/// enumerable.
		/// </summary>
		void AddRange(T[] items);

		void CopyTo(T[] array, int arrayIndex);

		void CopyRange(int index, T[] array, int arrayIndex, int count);

		bool Exists(Predicate<T> match);

		T Find(Predicate<T> match);

		ItemList<T> FindAll(Predicate<T> match);

		int FindIndex(Predicate<T> match);

		int FindIndex(int startIndex, Predicate<T> match);

		int FindIndex(int startIndex, int count, Predicate<T> match);

		T FindLast(Predicate<T> match);

		int FindLastIndex(Predicate<T> match);

		int FindLastIndex(int startIndex, Predicate<T> match);

		int FindLastIndex(int startIndex, int count, Predicate<T> match);

		bool TrueForAll(Predicate<T> match);

		int BinarySearch(T item);

		int BinarySearch(T item, IComparer<T> comparer);

		int BinarySearch(int index, int count, T item, IComparer<T> comparer);
	}
}
