/*
 * Exposes a map's keys as a view whose membership test asks the map's own key lookup directly.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop {
internal class DictionaryKeyView<T0, T1> : DictionaryViewBase<T0, T1, T0> {
	internal DictionaryKeyView(IPersistentMap<T0, T1> map) : base(map, map.Keys) {
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool Contains(T0 key) {
		return Map.ContainsKey(key);
	}
}
}
