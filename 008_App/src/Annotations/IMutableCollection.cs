/*
 * A set-like collection that can be enumerated and counted, offering membership tests, set algebra
 * and subset comparisons.
 */
using System.Collections;
using System.Collections.Generic;

namespace Annotations {
    internal interface IMutableCollection<T0> : IEnumerable<T0>, IReadOnlyCollection<T0>, IEnumerable {
        IMutableCollection<T0> Clone();
        bool Contains(T0 item);
        /// <summary>
        /// Add, Remove and the set operations return a collection. Callers should keep the returned
        /// one, as the interface does not say whether it is the same instance.
        /// </summary>
        IMutableCollection<T0> Add(T0 item);
        IMutableCollection<T0> Remove(T0 item);
        /// <summary>
        /// The parameter names pair a value used for lookup with the stored item handed back
        /// through out.
        /// </summary>
        bool TryTake(T0 equalValue, out T0 actualValue);
        IMutableCollection<T0> UnionWith(IEnumerable<T0> other);
        IMutableCollection<T0> IntersectWith(IEnumerable<T0> other);
        IMutableCollection<T0> ExceptWith(IEnumerable<T0> other);
        IMutableCollection<T0> SymmetricExceptWith(IEnumerable<T0> other);
        bool IsSubsetOf(IEnumerable<T0> other);
        bool IsSupersetOf(IEnumerable<T0> other);
        bool IsProperSubsetOf(IEnumerable<T0> other);
        bool IsProperSupersetOf(IEnumerable<T0> other);
        bool Overlaps(IEnumerable<T0> other);
        bool SetEquals(IEnumerable<T0> other);
    }
}
