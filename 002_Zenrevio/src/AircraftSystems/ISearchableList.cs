/*
 * Read-only indexed list contract offering predicate searches, range copies, element conversion
 * and binary search, with multi-item results returned as ItemCollection instances.
 */
namespace AircraftSystems
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal interface ISearchableList<T0> : IEnumerable<T0>, IReadOnlyList<T0>, IReadOnlyCollection<T0>, IEnumerable
    {
        /// <summary>
        /// Maps each element through the delegate into an ItemCollection of the new element type
        /// T0_0.
        /// </summary>
        ItemCollection<T0_0> ConvertAll<T0_0>(Func<T0, T0_0> p0);
        void ForEach(Action<T0> p0);
        ItemCollection<T0> GetRange(int p0, int p1);
        void CopyToArray(T0[] p0);
        void CopyTo(T0[] array, int arrayIndex);
        void CopyRange(int p0, T0[] p1, int p2, int p3);
        bool Exists(Predicate<T0> p0);
        T0 Find(Predicate<T0> p0);
        ItemCollection<T0> FindAll(Predicate<T0> p0);
        int FindIndex(Predicate<T0> p0);
        /// <summary>
        /// The From and InRange variants run the same predicate search, limited to a start index or
        /// to a range bounded by two ints.
        /// </summary>
        int FindIndexFrom(int p0, Predicate<T0> p1);
        int FindIndexInRange(int p0, int p1, Predicate<T0> p2);
        T0 FindLast(Predicate<T0> p0);
        int FindLastIndex(Predicate<T0> p0);
        int FindLastIndexFrom(int p0, Predicate<T0> p1);
        int FindLastIndexInRange(int p0, int p1, Predicate<T0> p2);
        bool TrueForAll(Predicate<T0> p0);
        /// <summary>
        /// Binary search only gives meaningful results on a list sorted to match the ordering it
        /// uses: the element's default ordering here, or the supplied comparer in the overloads
        /// below.
        /// </summary>
        int BinarySearch(T0 p0);
        int BinarySearch(T0 p0, IComparer<T0> p1);
        int BinarySearch(int p0, int p1, T0 p2, IComparer<T0> p3);
    }
}
