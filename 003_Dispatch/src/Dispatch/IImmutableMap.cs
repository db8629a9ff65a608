/*
 * Describes a map whose changing members, Clear, Add, SetItem, Remove and their range forms, each
 * return an IImmutableMap rather than void, so a change is read from the returned map. Lookups
 * come from IReadOnlyDictionary, plus Contains for a whole pair.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dispatch
{
    internal interface IImmutableMap<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>, IEnumerable, IReadOnlyDictionary<TKey, TValue>, IReadOnlyCollection<KeyValuePair<TKey, TValue>>
    {
        IImmutableMap<TKey, TValue> Clear();
        IImmutableMap<TKey, TValue> Add(TKey key, TValue value);
        IImmutableMap<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);
        IImmutableMap<TKey, TValue> SetItem(TKey key, TValue value);
        IImmutableMap<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> items);
        IImmutableMap<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);
        IImmutableMap<TKey, TValue> Remove(TKey key);
        bool Contains(KeyValuePair<TKey, TValue> pair);
        /// <summary>
        /// Reports through actualKey the key held in the map that matches equalKey.
        /// </summary>
        bool TryGetKey(TKey equalKey, out TKey actualKey);
    }
}
