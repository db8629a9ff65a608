/*
 * Extends a read-only indexed sequence with members shaped like List<T>'s: predicate searches,
 * index searches over optional ranges, binary search, copying and conversion. Members yielding
 * several items, ConvertAll, GetRange and FindAll, return IExtendedSequence rather than a list.
 * The index-search overloads narrow the scan by a start index and then by a count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dispatch
{
    internal interface IExtendedList<T> : IEnumerable<T>, IEnumerable, IReadOnlyList<T>, IReadOnlyCollection<T>
    {
        IExtendedSequence<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);
        void ForEach(Action<T> action);
        IExtendedSequence<T> GetRange(int index, int count);
        /// <summary>
        /// The only member here that adds items; it accepts an array, not any sequence.
        /// </summary>
        void AddRange(T[] array);
        void CopyTo(T[] array, int arrayIndex);
        /// <summary>
        /// Takes the source start index first, then the destination array, its start, and the
        /// count.
        /// </summary>
        void CopyRangeTo(int index, T[] array, int arrayIndex, int count);
        bool Exists(Predicate<T> match);
        T Find(Predicate<T> match);
        IExtendedSequence<T> FindAll(Predicate<T> match);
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
