/*
 * Declares a read-only list view that offers search, copy and conversion methods without any
 * mutators. Range, filter and conversion results come back as _vRue1hWBSWglUda9Gq8r7rInjQm
 * instances rather than as views.
 */
using System;
using System.Collections.Generic;

namespace DictionaryViews
{
    internal interface IListView<T> : IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        _vRue1hWBSWglUda9Gq8r7rInjQm<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);
        void ForEach(Action<T> action);
        _vRue1hWBSWglUda9Gq8r7rInjQm<T> GetRange(int index, int count);
        /// <summary>
        /// The three copy methods differ in their parameters: CopyTo places items from arrayIndex
        /// in the target, and CopyTo2 copies count items from index of the view into the array at
        /// arrayIndex.
        /// </summary>
        void CopyTo3(T[] array);
        void CopyTo(T[] array, int arrayIndex);
        void CopyTo2(int index, T[] array, int arrayIndex, int count);
        bool Exists(Predicate<T> match);
        T Find(Predicate<T> match);
        _vRue1hWBSWglUda9Gq8r7rInjQm<T> FindAll(Predicate<T> match);
        int FindIndex(Predicate<T> match);
        /// <summary>
        /// The FindIndex overloads narrow the search by a start index and then by a count;
        /// FindLastIndex below mirrors them.
        /// </summary>
        int FindIndex(int startIndex, Predicate<T> match);
        int FindIndex(int startIndex, int count, Predicate<T> match);
        T FindLast(Predicate<T> match);
        int FindLastIndex(Predicate<T> match);
        int FindLastIndex(int startIndex, Predicate<T> match);
        int FindLastIndex(int startIndex, int count, Predicate<T> match);
        bool TrueForAll(Predicate<T> match);
        /// <summary>
        /// Binary search assumes the items are sorted by the comparer in use; the last overload
        /// limits the search to count items from index.
        /// </summary>
        int BinarySearch(T item);
        int BinarySearch(T item, IComparer<T> comparer);
        int BinarySearch(int index, int count, T item, IComparer<T> comparer);
    }
}
