/*
 * Supplies an IEnumerator<T> but does not itself extend IEnumerable<T>.
 */
using System.Collections.Generic;

namespace FlightSimBridge
{
	internal interface ISequenceSource<T>
	{
		IEnumerator<T> GetEnumerator();
	}
}
