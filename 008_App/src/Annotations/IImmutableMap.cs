/*
 * Read-only dictionary view extended with Add, AddRange, SetItem, SetItems, Remove, RemoveRange
 * and Seal, each returning the map type so calls can be chained. Contains checks a key and its
 * value together as one pair.
 */
using System.Collections;
using System.Collections.Generic;

namespace Annotations
{
	internal interface IImmutableMap<TKey, TValue> : 
		IReadOnlyDictionary<TKey, TValue>, 
		IEnumerable<KeyValuePair<TKey, TValue>>, 
		IReadOnlyCollection<KeyValuePair<TKey, TValue>>, 
		IEnumerable
	{
		IImmutableMap<TKey, TValue> Seal();

		IImmutableMap<TKey, TValue> Add(TKey key, TValue value);

		IImmutableMap<TKey, TValue> AddRange(
			IEnumerable<KeyValuePair<TKey, TValue>> pairs);

		IImmutableMap<TKey, TValue> SetItem(TKey key, TValue value);

		IImmutableMap<TKey, TValue> SetItems(
			IEnumerable<KeyValuePair<TKey, TValue>> items);

		IImmutableMap<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);

		IImmutableMap<TKey, TValue> Remove(TKey key);

		bool Contains(KeyValuePair<TKey, TValue> pair);

		/// <summary>
		/// Looks up by an equal key and outputs the key instance the map actually stores.
		/// </summary>
		bool TryGetKey(TKey equalKey, out TKey actualKey);
	}
}
