/*
 * A read-only list whose change-style methods each return an IPersistentList<T0> instead of void,
 * so a caller goes on working with the returned list; reading goes through the inherited
 * IReadOnlyList members.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal interface IPersistentList<T0> : IEnumerable, IEnumerable<T0>, IReadOnlyList<T0>, IReadOnlyCollection<T0>
    {
        IPersistentList<T0> Clear();

        /// <summary>
        /// IndexOf and LastIndexOf take a value, two int arguments and an equality comparer, so the
        /// caller decides how elements match.
        /// </summary>
        int IndexOf(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);

        int LastIndexOf(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);

        IPersistentList<T0> Add(T0 p0);

        IPersistentList<T0> AddRange(IEnumerable<T0> p0);

        IPersistentList<T0> Insert(int p0, T0 p1);

        IPersistentList<T0> InsertRange(int p0, IEnumerable<T0> p1);

        /// <summary>
        /// Remove, RemoveRange over a sequence, and Replace also take a comparer that decides which
        /// elements match.
        /// </summary>
        IPersistentList<T0> Remove(T0 p0, IEqualityComparer<T0> p1);

        IPersistentList<T0> RemoveAll(Predicate<T0> p0);

        IPersistentList<T0> RemoveRange(IEnumerable<T0> p0, IEqualityComparer<T0> p1);

        IPersistentList<T0> RemoveRange(int p0, int p1);

        IPersistentList<T0> RemoveAt(int p0);

        IPersistentList<T0> SetItem(int p0, T0 p1);

        IPersistentList<T0> Replace(T0 p0, T0 p1, IEqualityComparer<T0> p2);
    }
}
