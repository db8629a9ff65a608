/*
 * Contract for a list whose changing operations, Add through Replace, each return an
 * IImmutableList rather than void, so a caller keeps the returned list; reading by index and Count
 * comes from the inherited read-only interfaces.
 */
namespace FlightSimInterop
{
    internal interface IImmutableList<T> : System.Collections.Generic.IEnumerable<T>,
        System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>,
        System.Collections.IEnumerable
    {
        IImmutableList<T> Clone();

        /// <summary>
        /// IndexOf and LastIndexOf take an index, a count and an equality comparer, so callers
        /// choose both the search range and the meaning of equality.
        /// </summary>
        int IndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> equalityComparer);

        int LastIndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> equalityComparer);

        IImmutableList<T> Add(T value);

        IImmutableList<T> AddRange(System.Collections.Generic.IEnumerable<T> items);

        IImmutableList<T> Insert(int index, T element);

        IImmutableList<T> InsertRange(int index, System.Collections.Generic.IEnumerable<T> items);

        IImmutableList<T> Remove(T value, System.Collections.Generic.IEqualityComparer<T> equalityComparer);

        IImmutableList<T> RemoveAll(System.Predicate<T> match);

        /// <summary>
        /// RemoveRange is overloaded: by a sequence of items with a comparer, or by an index and a
        /// count.
        /// </summary>
        IImmutableList<T> RemoveRange(System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> equalityComparer);

        IImmutableList<T> RemoveRange(int index, int count);

        IImmutableList<T> RemoveAt(int index);

        IImmutableList<T> SetItem(int index, T value);

        IImmutableList<T> Replace(T oldValue, T newValue, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
    }
}
