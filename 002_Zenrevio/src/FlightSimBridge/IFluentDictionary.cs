/*
 * Read-only dictionary view extended with mutators that each return the dictionary itself, so
 * calls such as Clear().Add(k, v).Remove(k2) chain in one expression and callers never need a
 * separate mutable reference.
 */
namespace FlightSimBridge
{
    internal interface IFluentDictionary<TKey, TValue> : System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.IEnumerable
    {
        IFluentDictionary<TKey, TValue> Clear();

        IFluentDictionary<TKey, TValue> Add(TKey key, TValue value);

        IFluentDictionary<TKey, TValue> AddRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> items);

        IFluentDictionary<TKey, TValue> Set(TKey key, TValue value);

        IFluentDictionary<TKey, TValue> SetRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> items);

        IFluentDictionary<TKey, TValue> RemoveKeys(System.Collections.Generic.IEnumerable<TKey> keys);

        IFluentDictionary<TKey, TValue> Remove(TKey key);

        /// <summary>
        /// Takes a whole key/value pair, unlike the inherited ContainsKey, which takes only a key.
        /// </summary>
        bool Contains(System.Collections.Generic.KeyValuePair<TKey, TValue> pair);

        bool TryGetKey(TKey key, out TKey actualKey);
    }
}
