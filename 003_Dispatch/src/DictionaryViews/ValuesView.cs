/*
 * Exposes a dictionary's values as a view; Contains delegates to whichever value-lookup type the
 * source also is.
 */
using System;
using System.Runtime.CompilerServices;

namespace DictionaryViews
{
	internal class ValuesView<T0, T1> : DictionaryViewBase<T0, T1, T1>
	{
		internal ValuesView(IKeyedDictionary<T0, T1> b) : base(b, b.Values)
		{
		}

		public override bool Contains(T1 b)
		{
			// ValueIndex is checked first, so it wins if the source is both.
			ValueIndex<T0, T1> valueIndex = this.Source as ValueIndex<T0, T1>;
			bool result;
			if (valueIndex != null)
			{
				result = valueIndex.ContainsValue(b);
			}
			else
			{
				ValueSearch<T0, T1> valueSearch = this.Source as ValueSearch<T0, T1>;
				// Any other source throws NotSupportedException.
				result = ((valueSearch != null) ? valueSearch.ContainsValue(b) : throw new NotSupportedException());
			}
			return result;
		}
	}
}
