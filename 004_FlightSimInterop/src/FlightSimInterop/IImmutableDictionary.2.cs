/*
 * Extends IReadOnlyDictionary with add, set, remove and clear operations that each hand back an
 * IImmutableDictionary rather than returning void.
 */
namespace FlightSimInterop
{
    using System.Collections.Generic;

    internal interface IImmutableDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        IImmutableDictionary<TKey, TValue> Clear();

        IImmutableDictionary<TKey, TValue> Add(TKey key, TValue value);

        IImmutableDictionary<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);

        IImmutableDictionary<TKey, TValue> SetItem(TKey key, TValue value);

        IImmutableDictionary<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> items);

        IImmutableDictionary<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);

        IImmutableDictionary<TKey, TValue> Remove(TKey key);

        /// <summary>
        /// Contains takes a whole key-value pair, unlike ContainsKey inherited from
        /// IReadOnlyDictionary.
        /// </summary>
        bool Contains(KeyValuePair<TKey, TValue> pair);

        bool TryGetKey(TKey equalKey, out TKey actualKey);
    }
}
