/*
 * Defines a counted, read-only set. Its Add, Remove, Clear and set-algebra methods return an
 * ISetCollection rather than void, and it offers subset, superset, overlap and equality tests.
 */
namespace FlightSimInterop
{
    using System.Collections.Generic;

    internal interface ISetCollection<T> : IReadOnlyCollection<T>
    {
        ISetCollection<T> Clear();

        bool Contains(T value);

        ISetCollection<T> Add(T value);

        ISetCollection<T> Remove(T value);

        bool TryGetMatch(T equalValue, out T actualValue);

        ISetCollection<T> Union(IEnumerable<T> other);

        ISetCollection<T> Intersect(IEnumerable<T> other);

        ISetCollection<T> Except(IEnumerable<T> other);

        ISetCollection<T> SymmetricExcept(IEnumerable<T> other);

        /// <summary>
        /// These tests accept any IEnumerable&lt;T&gt;, not only another ISetCollection&lt;T&gt;.
        /// </summary>
        bool IsSubsetOf(IEnumerable<T> other);

        bool IsSupersetOf(IEnumerable<T> other);

        bool IsProperSubsetOf(IEnumerable<T> other);

        bool IsProperSupersetOf(IEnumerable<T> other);

        bool Overlaps(IEnumerable<T> other);

        bool SetEquals(IEnumerable<T> other);
    }
}
