/*
 * Read-only set whose change-style operations (Clear, Add, Remove, Union, Except, Intersect,
 * SymmetricExceptWith) return an IImmutableSet for the caller to keep. Each comparison member
 * (SetEquals, the subset and superset tests, Overlaps) accepts any IEnumerable and returns a bool.
 */
using System.Collections;
using System.Collections.Generic;

namespace Annotations
{
    internal interface IImmutableSet<T0> : IReadOnlyCollection<T0>, IEnumerable<T0>, IEnumerable
    {
        IImmutableSet<T0> Clear();
        bool Contains(T0 p0);
        IImmutableSet<T0> Add(T0 p0);
        IImmutableSet<T0> Remove(T0 p0);
        bool TryGetValue(T0 p0, out T0 p1);
        IImmutableSet<T0> Union(IEnumerable<T0> p0);
        IImmutableSet<T0> Except(IEnumerable<T0> p0);
        IImmutableSet<T0> Intersect(IEnumerable<T0> p0);
        IImmutableSet<T0> SymmetricExceptWith(IEnumerable<T0> p0);
        bool SetEquals(IEnumerable<T0> p0);
        bool IsProperSubsetOf(IEnumerable<T0> p0);
        bool IsProperSupersetOf(IEnumerable<T0> p0);
        bool IsSubsetOf(IEnumerable<T0> p0);
        bool IsSupersetOf(IEnumerable<T0> p0);
        bool Overlaps(IEnumerable<T0> p0);
    }
}
