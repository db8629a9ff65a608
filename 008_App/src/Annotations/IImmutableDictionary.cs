/*
 * Read-only dictionary with change-style operations. Clear, Add, AddRange, SetItem, SetItems,
 * Remove and RemoveRange return an IImmutableDictionary rather than void, so callers continue with
 * the returned dictionary. Lookup goes through the IReadOnlyDictionary members, plus Contains and
 * TryGetKey.
 */
using System.Collections;
using System.Collections.Generic;

namespace Annotations
{
    internal interface IImmutableDictionary<T0, T1> : IReadOnlyDictionary<T0, T1>, IEnumerable<KeyValuePair<T0, T1>>, IReadOnlyCollection<KeyValuePair<T0, T1>>, IEnumerable
    {
        IImmutableDictionary<T0, T1> Clear();
        IImmutableDictionary<T0, T1> Add(T0 p0, T1 p1);
        IImmutableDictionary<T0, T1> AddRange(IEnumerable<KeyValuePair<T0, T1>> p0);
        IImmutableDictionary<T0, T1> SetItem(T0 p0, T1 p1);
        IImmutableDictionary<T0, T1> SetItems(IEnumerable<KeyValuePair<T0, T1>> p0);
        IImmutableDictionary<T0, T1> RemoveRange(IEnumerable<T0> p0);
        IImmutableDictionary<T0, T1> Remove(T0 p0);
        bool Contains(KeyValuePair<T0, T1> p0);
        bool TryGetKey(T0 p0, out T0 p1);
    }
}
