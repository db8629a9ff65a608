/*
 * Read-only indexed list contract whose editing operations each return an IFunctionalList rather
 * than void, so the result of an edit is reached through the returned list.
 */
namespace AircraftSystems
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal interface IFunctionalList<T0> : IEnumerable<T0>, IReadOnlyList<T0>, IReadOnlyCollection<T0>, IEnumerable
    {
        IFunctionalList<T0> Reversed();
        /// <summary>
        /// Both index searches take two ints to bound the search and a comparer to define equality.
        /// </summary>
        int IndexOf(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);
        int LastIndexOf(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);
        IFunctionalList<T0> Append(T0 p0);
        IFunctionalList<T0> AppendRange(IEnumerable<T0> p0);
        IFunctionalList<T0> InsertAt(int p0, T0 p1);
        IFunctionalList<T0> InsertRangeAt(int p0, IEnumerable<T0> p1);
        /// <summary>
        /// Without, Union and Replace match elements through an equality comparer, while RemoveAll
        /// matches by predicate instead.
        /// </summary>
        IFunctionalList<T0> Without(T0 p0, IEqualityComparer<T0> p1);
        IFunctionalList<T0> RemoveAll(Predicate<T0> p0);
        IFunctionalList<T0> Union(IEnumerable<T0> p0, IEqualityComparer<T0> p1);
        IFunctionalList<T0> Slice(int p0, int p1);
        IFunctionalList<T0> RemoveAt(int p0);
        IFunctionalList<T0> SetAt(int p0, T0 p1);
        IFunctionalList<T0> Replace(T0 p0, T0 p1, IEqualityComparer<T0> p2);
    }
}
