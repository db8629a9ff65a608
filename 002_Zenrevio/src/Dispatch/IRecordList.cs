/*
 * Enumerable record collection with Add and TryTake. IndexOf takes object, not T0.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dispatch
{
	internal interface IRecordList<T0> : IEnumerable<T0>, IEnumerable
	{
		void Add(T0 item);

		bool TryTake(out T0 item);

		int IndexOf(object item);
	}
}
