/*
 * Read-only dictionary whose editing methods each return a dictionary of the same interface
 * instead of void, so callers must keep the returned instance.
 */
using System.Collections;
using System.Collections.Generic;

namespace App.Codec
{
    internal interface IMutableDictionary<T0, T1> : IEnumerable<KeyValuePair<T0, T1>>, IEnumerable, IReadOnlyDictionary<T0, T1>, IReadOnlyCollection<KeyValuePair<T0, T1>>
    {
        IMutableDictionary<T0, T1> Clone();
        IMutableDictionary<T0, T1> Add(T0 key, T1 value);
        IMutableDictionary<T0, T1> AddRange(IEnumerable<KeyValuePair<T0, T1>> pairs);
        IMutableDictionary<T0, T1> SetItem(T0 key, T1 value);
        IMutableDictionary<T0, T1> SetItems(IEnumerable<KeyValuePair<T0, T1>> items);
        IMutableDictionary<T0, T1> RemoveKeys(IEnumerable<T0> keys);
        IMutableDictionary<T0, T1> Remove(T0 key);
        bool Contains(KeyValuePair<T0, T1> pair);
        /// <summary>
        /// Unlike the inherited TryGetValue, this overload's out parameter has the key type T0, so
        /// it yields a key rather than a value.
        /// </summary>
        bool TryGetValue(T0 equalKey, out T0 actualKey);
    }
}
