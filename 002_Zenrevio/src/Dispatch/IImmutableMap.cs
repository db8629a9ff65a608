/*
 * Declares a read-only dictionary whose change-style operations each return another IImmutableMap,
 * plus pair lookup and key lookup.
 */
using System.Collections.Generic;

namespace Dispatch
{
    internal interface IImmutableMap<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        /// <summary>
        /// Every operation here returns a map, and the interface declares no void mutator. Callers
        /// must keep the returned map rather than expect the receiver to change.
        /// </summary>
        IImmutableMap<TKey, TValue> Clear();
        IImmutableMap<TKey, TValue> Add(TKey key, TValue value);
        IImmutableMap<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);
        IImmutableMap<TKey, TValue> SetItem(TKey key, TValue value);
        IImmutableMap<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> items);
        IImmutableMap<TKey, TValue> RemoveKeys(IEnumerable<TKey> keys);
        IImmutableMap<TKey, TValue> Remove(TKey key);
        bool Contains(KeyValuePair<TKey, TValue> pair);
        bool TryGetKey(TKey equalKey, out TKey actualKey);
    }
}
