/*
 * Extends a read-only dictionary with operations that add, merge, replace and remove entries, each
 * returning a collection so that calls can be chained.
 */
using System.Collections.Generic;

namespace App.Views
{
    internal interface IKeyedCollection<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        IKeyedCollection<TKey, TValue> Clone();
        IKeyedCollection<TKey, TValue> Add(TKey key, TValue value);
        IKeyedCollection<TKey, TValue> Merge(IEnumerable<KeyValuePair<TKey, TValue>> items);
        IKeyedCollection<TKey, TValue> Replace(TKey key, TValue value);
        IKeyedCollection<TKey, TValue> Combine(IEnumerable<KeyValuePair<TKey, TValue>> items);
        IKeyedCollection<TKey, TValue> RemoveKeys(IEnumerable<TKey> keys);
        IKeyedCollection<TKey, TValue> Remove(TKey key);
        bool Contains(KeyValuePair<TKey, TValue> item);
        /// <summary>
        /// Gives back the key actually stored when equalKey only compares equal to it under the
        /// collection's key comparison.
        /// </summary>
        bool TryGetKey(TKey equalKey, out TKey actualKey);
    }
}
