/*
 * Read-only indexed list contract extended with query, copy and search helpers; Select, GetRange
 * and FindAll return ItemList results rather than plain enumerables.
 */
using System.Collections.Generic;
namespace App.Sequences;
internal interface IExtendedList<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, System.Collections.IEnumerable
{
	ItemList<TResult> Select<TResult>(System.Func<T, TResult> selector);

	void ForEach(System.Action<T> action);

	ItemList<T> GetRange(int index, int count);

	void CopyTo(T[] array);

	void CopyTo(T[] array, int arrayIndex);

	/// <summary>
	/// Copies count items, starting at source position index, into array starting at arrayIndex.
	/// </summary>
	void CopyTo(int index, T[] array, int arrayIndex, int count);

	bool Exists(System.Predicate<T> match);

	T Find(System.Predicate<T> match);

	ItemList<T> FindAll(System.Predicate<T> match);

	int FindIndex(System.Predicate<T> match);

	int FindIndex(int startIndex, System.Predicate<T> match);

	int FindIndex(int startIndex, int count, System.Predicate<T> match);

	T FindLast(System.Predicate<T> match);

	int FindLastIndex(System.Predicate<T> match);

	int FindLastIndex(int startIndex, System.Predicate<T> match);

	int FindLastIndex(int startIndex, int count, System.Predicate<T> match);

	bool TrueForAll(System.Predicate<T> match);

	/// <summary>
	/// Binary search results are only meaningful when the items are sorted in the order the
	/// comparer defines.
	/// </summary>
	int BinarySearch(T item);

	int BinarySearch(T item, System.Collections.Generic.IComparer<T> comparer);

	int BinarySearch(int index, int count, T item, System.Collections.Generic.IComparer<T> comparer);
}
