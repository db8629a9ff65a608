/*
 * Read-only dictionary whose changing operations return a dictionary instead of altering this one.
 * Callers must keep the returned instance, or the change is lost. Duplicate, Add, SetItem, the
 * range forms and removals all follow this pattern.
 */
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IImmutableDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>, IReadOnlyCollection<KeyValuePair<TKey, TValue>>, IEnumerable
	{
		IImmutableDictionary<TKey, TValue> Duplicate();

		IImmutableDictionary<TKey, TValue> Add(TKey key, TValue value);

		IImmutableDictionary<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);

		IImmutableDictionary<TKey, TValue> SetItem(TKey key, TValue value);

		IImmutableDictionary<TKey, TValue> SetRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);

		IImmutableDictionary<TKey, TValue> RemoveKeys(IEnumerable<TKey> keys);

		IImmutableDictionary<TKey, TValue> Remove(TKey key);

		bool HasPair(KeyValuePair<TKey, TValue> pair);

		/// <summary>
		/// Given a key equal to one stored, hands back the stored key itself through actualKey and
		/// reports by bool whether it was found.
		/// </summary>
		bool TryLookup(TKey equalKey, out TKey actualKey);
	}
}
