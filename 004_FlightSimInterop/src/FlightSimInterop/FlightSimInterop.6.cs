/*
 * Key and value views over an immutable dictionary hand the matching collection to
 * DictionaryViewBase and answer Contains by querying the dictionary itself.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	internal class DictionaryKeys<T0, T1> : DictionaryViewBase<T0, T1, T0>
	{
		internal DictionaryKeys(IImmutableDictionary<T0, T1> b)
			: base(b, b.Keys)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(T0 b)
		{
			return Dictionary.ContainsKey(b);
		}
	}

	internal class DictionaryValues<T0, T1> : DictionaryViewBase<T0, T1, T1>
	{
		internal DictionaryValues(IImmutableDictionary<T0, T1> b)
			: base(b, b.Values)
		{
		}

		public override bool Contains(T1 b)
		{
			// Value lookup is supported only for HashDictionary and ValueIndex; any other
			// dictionary type throws NotSupportedException.
			if (Dictionary is HashDictionary<T0, T1> hashDictionary)
			{
				return hashDictionary.ContainsValue(b);
			}
			if (Dictionary is ValueIndex<T0, T1> valueIndex)
			{
				return valueIndex.ContainsValue(b);
			}
			throw new NotSupportedException();
		}
	}
}
