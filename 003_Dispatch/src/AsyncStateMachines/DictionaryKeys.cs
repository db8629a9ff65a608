/*
 * Exposes an immutable map's keys as a collection view over that map.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace AsyncStateMachines;

internal class DictionaryKeys<T0, T1> : DictionaryView<T0, T1, T0>
{
    internal DictionaryKeys(IImmutableMap<T0, T1> b)
		: base(b, b.Keys)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool Contains(T0 b)
	{
		// Membership is answered by a key lookup on the map, not by scanning the key collection.
		return Map.ContainsKey(b);
	}
}
