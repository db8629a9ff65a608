/*
 * Declares a set whose changing members, Add, Remove, Clear and the Union, Intersect, Except and
 * SymmetricDifference combinations, each return an IImmutableSet. Contains, the subset and
 * superset tests, Overlaps and SetEquals answer with a bool, the comparisons taking any
 * IEnumerable<T>.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dispatch
{
    internal interface IImmutableSet<T> : IEnumerable<T>, IEnumerable, IReadOnlyCollection<T>
    {
        IImmutableSet<T> Clear();
        bool Contains(T value);
        IImmutableSet<T> Add(T value);
        IImmutableSet<T> Remove(T value);
        bool TryGetEquivalent(T equalValue, out T actualValue);
        IImmutableSet<T> Union(IEnumerable<T> other);
        IImmutableSet<T> Intersect(IEnumerable<T> other);
        IImmutableSet<T> Except(IEnumerable<T> other);
        IImmutableSet<T> SymmetricDifference(IEnumerable<T> other);
        bool IsSubsetOf(IEnumerable<T> other);
        bool IsSupersetOf(IEnumerable<T> other);
        bool IsProperSubsetOf(IEnumerable<T> other);
        bool IsProperSupersetOf(IEnumerable<T> other);
        bool Overlaps(IEnumerable<T> other);
        bool SetEquals(IEnumerable<T> other);
    }
}
