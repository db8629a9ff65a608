/*
 * Enumerable queue whose TryPop reports by bool instead of throwing, plus FindIndex over object
 * values.
 */
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IBoundedQueue<T> : IEnumerable<T>, IEnumerable
	{
		void Push(T item);

		bool TryPop(out T item);

		int FindIndex(object value);
	}
}
