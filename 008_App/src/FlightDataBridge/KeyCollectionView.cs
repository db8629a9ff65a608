/*
 * Presents a map's keys as a collection view whose membership test asks the map's own key lookup
 * instead of searching the key sequence.
 */
using System.Runtime.CompilerServices;
namespace FlightDataBridge
{
	internal class KeyCollectionView<T0, T1> : DictionaryView<T0, T1, T0>
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool Contains(T0 key)
	{
		return Map.ContainsKey(key);
	}

	internal KeyCollectionView(IMapBuilder<T0, T1> map)
		: base(map, map.Keys)
	{
	}
}
}
