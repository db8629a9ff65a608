/*
 * Read-only dictionary contract whose mutators (Add, SetItem, Remove and their range forms) and
 * Freeze each return an IImmutableDictionaryBuilder, so calls can be chained; whether the same
 * instance or a new one comes back is left to implementers.
 */
using System.Collections;
using System.Collections.Generic;

namespace FlightSimInterop;

internal interface IImmutableDictionaryBuilder<T0, T1> : IReadOnlyDictionary<T0, T1>, IEnumerable<KeyValuePair<T0, T1>>, IReadOnlyCollection<KeyValuePair<T0, T1>>, IEnumerable
{
	IImmutableDictionaryBuilder<T0, T1> Freeze();

	IImmutableDictionaryBuilder<T0, T1> Add(T0 p0, T1 p1);

	IImmutableDictionaryBuilder<T0, T1> AddRange(IEnumerable<KeyValuePair<T0, T1>> p0);

	IImmutableDictionaryBuilder<T0, T1> SetItem(T0 p0, T1 p1);

	IImmutableDictionaryBuilder<T0, T1> SetItems(IEnumerable<KeyValuePair<T0, T1>> p0);

	IImmutableDictionaryBuilder<T0, T1> RemoveRange(IEnumerable<T0> p0);

	IImmutableDictionaryBuilder<T0, T1> Remove(T0 p0);

	bool Contains(KeyValuePair<T0, T1> p0);

	bool TryGetKey(T0 p0, out T0 p1);
}
