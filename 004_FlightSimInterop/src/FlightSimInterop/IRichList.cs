/*
 * Read-only list contract extended with List-style helpers for conversion, ranges, predicate
 * searches and binary search; GetRange, FindAll and ConvertAll return a ResultList, and AddRange
 * takes an array.
 */
namespace FlightSimInterop
{
    internal interface IRichList<T> : System.Collections.Generic.IEnumerable<T>,
        System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>,
        System.Collections.IEnumerable
    {
        ResultList<TOutput> ConvertAll<TOutput>(System.Func<T, TOutput> converter);

        void ForEach(System.Action<T> action);

        ResultList<T> GetRange(int index, int count);

        void AddRange(T[] array);

        void CopyTo(T[] array, int arrayIndex);

        /// <summary>
        /// CopyTo2 is the four-argument copy: source index, target array, start position in the
        /// target, and count.
        /// </summary>
        void CopyTo2(int index, T[] array, int arrayIndex, int count);

        bool Exists(System.Predicate<T> match);

        T Find(System.Predicate<T> match);

        ResultList<T> FindAll(System.Predicate<T> match);

        int FindIndex(System.Predicate<T> match);

        /// <summary>
        /// FindIndex and FindLastIndex each come in three overloads; the second adds a start index
        /// and the third adds a count to narrow the search.
        /// </summary>
        int FindIndex(int startIndex, System.Predicate<T> match);

        int FindIndex(int startIndex, int count, System.Predicate<T> match);

        T FindLast(System.Predicate<T> match);

        int FindLastIndex(System.Predicate<T> match);

        int FindLastIndex(int startIndex, System.Predicate<T> match);

        int FindLastIndex(int startIndex, int count, System.Predicate<T> match);

        bool TrueForAll(System.Predicate<T> match);

        int BinarySearch(T item);

        int BinarySearch(T item, System.Collections.Generic.IComparer<T> comparer);

        /// <summary>
        /// The BinarySearch overloads add a comparer, and then an index and count range.
        /// </summary>
        int BinarySearch(int index, int count, T item, System.Collections.Generic.IComparer<T> comparer);
    }
}
