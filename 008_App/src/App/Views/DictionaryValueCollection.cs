/*
 * Presents a keyed collection's values as a view whose membership test depends on the concrete
 * collection type behind it.
 */
using System;

namespace App.Views
{
	internal class DictionaryValueCollection<T0, T1> : DictionaryViewBase<T0, T1, T1>
	{
		internal DictionaryValueCollection(IKeyedCollection<T0, T1> b) : base(b, b.Values)
		{
		}

		public override bool Contains(T1 b)
		{
			ValueIndex<T0, T1> valueIndex = (object)this.dictionary as ValueIndex<T0, T1>;
			if (valueIndex != null)
			{
				return valueIndex.ContainsValue(b);
			}
			ValueTable<T0, T1> valueTable = (object)this.dictionary as ValueTable<T0, T1>;
			if (valueTable != null)
			{
				return valueTable.ContainsValue(b);
			}
			// Only ValueIndex and ValueTable offer a value lookup here, so any other collection
			// makes Contains throw.
			throw new NotSupportedException();
		}
	}
}
