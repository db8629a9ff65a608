/*
 * Presents a dictionary's values as a view whose membership test is passed to whichever pair
 * interface the stored object implements.
 */
using System;

namespace App.Errors
{
	internal class ValueCollection<T0, T1> : DictionaryViewBase<T0, T1, T1>
	{
		internal ValueCollection(IMappedDictionary<T0, T1> b) : base(b, b.Values)
		{
		}

		public override bool Contains(T1 b)
		{
			// Checks IPairCollection first, then IReadOnlyPairs; an object implementing neither
			// makes Contains throw NotSupportedException instead of returning false.
			IPairCollection<T0, T1> pairCollection = _C9lAjFI7cka0EUerNWjZxqDmBup as IPairCollection<T0, T1>;
			bool result;
			if (pairCollection != null)
			{
				result = pairCollection._JpUdMIHREmsUVLB0Pd0xaHZGsxL(b);
			}
			else
			{
				IReadOnlyPairs<T0, T1> readOnlyPairs = _C9lAjFI7cka0EUerNWjZxqDmBup as IReadOnlyPairs<T0, T1>;
				if (readOnlyPairs == null)
				{
					throw new NotSupportedException();
				}
				result = readOnlyPairs._JpUdMIHREmsUVLB0Pd0xaHZGsxL(b);
			}
			return result;
		}
	}
}
