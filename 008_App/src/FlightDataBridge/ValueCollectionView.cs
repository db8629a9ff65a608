/*
 * Presents a map's values as a collection view; membership checks go to whichever value-matching
 * interface the map implements.
 */
using System;
namespace FlightDataBridge
{
	internal class ValueCollectionView<T0, T1> : DictionaryView<T0, T1, T1>
{
	public override bool Contains(T1 value)
	{
		// When a map implements both interfaces, IValueLookup wins.
		IValueLookup<T0, T1> lookup = Map as IValueLookup<T0, T1>;
		if (lookup != null)
		{
			return lookup.Matches(value);
		}
		IMatcher<T0, T1> matcher = Map as IMatcher<T0, T1>;
		if (matcher != null)
		{
			return matcher.Matches(value);
		}
		// A map with neither interface cannot answer value membership.
		throw new NotSupportedException();
	}

	internal ValueCollectionView(IMapBuilder<T0, T1> map)
		: base(map, map.Values)
	{
	}
}
}
