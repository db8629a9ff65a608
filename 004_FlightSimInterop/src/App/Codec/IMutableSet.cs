/*
 * Set contract in which Add, Remove and the set-algebra operations each return a set of the same
 * interface. The subset, superset, overlap and equality tests return bool.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Codec
{
    internal interface IMutableSet<T0> : IEnumerable<T0>, IEnumerable, IReadOnlyCollection<T0>
    {
        IMutableSet<T0> Clone();
        bool Contains(T0 item);
        IMutableSet<T0> Add(T0 item);
        IMutableSet<T0> Remove(T0 item);
        /// <summary>
        /// Besides its bool result, TryTake passes back an element of type T0 through actualValue
        /// for the given equalValue.
        /// </summary>
        bool TryTake(T0 equalValue, out T0 actualValue);
        IMutableSet<T0> UnionWith(IEnumerable<T0> other);
        IMutableSet<T0> IntersectWith(IEnumerable<T0> other);
        IMutableSet<T0> ExceptWith(IEnumerable<T0> other);
        IMutableSet<T0> SymmetricExceptWith(IEnumerable<T0> other);
        bool IsSubsetOf(IEnumerable<T0> other);
        bool IsSupersetOf(IEnumerable<T0> other);
        bool IsProperSubsetOf(IEnumerable<T0> other);
        bool IsProperSupersetOf(IEnumerable<T0> other);
        bool Overlaps(IEnumerable<T0> other);
        bool SetEquals(IEnumerable<T0> other);
    }
}
