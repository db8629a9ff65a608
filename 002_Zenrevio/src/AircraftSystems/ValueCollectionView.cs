/*
 * Exposes a dictionary's values as a view whose membership test uses whichever value-search
 * interface the dictionary implements, trying IKeyMatcher first.
 */
using AircraftSystems;
using System;

namespace AircraftSystems
{
	internal class ValueCollectionView<T0, T1> : DictionaryViewBase<T0, T1, T1>
	{
		public override bool Contains(T1 b)
		{
			IKeyMatcher<T0, T1> obj = (object)Dictionary as IKeyMatcher<T0, T1>;
			if (obj != null)
			{
				return obj.ContainsValue(b);
			}
			IValueMatcher<T0, T1> obj2 = (object)Dictionary as IValueMatcher<T0, T1>;
			if (obj2 != null)
			{
				return obj2.ContainsValue(b);
			}
			// If the dictionary implements neither interface, value membership cannot be checked.
			throw new NotSupportedException();
		}

		internal ValueCollectionView(IMutableDictionary<T0, T1> b)
			: base(b, b.Values)
		{
		}
	}
}
