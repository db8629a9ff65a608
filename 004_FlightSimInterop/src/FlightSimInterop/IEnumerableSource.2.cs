/*
 * Contract for a source that creates a generic IEnumerator over T0 items on request.
 */
using System.Collections.Generic;
namespace FlightSimInterop
{
	internal interface IEnumerableSource<T0>
	{
		System.Collections.Generic.IEnumerator<T0> CreateEnumerator();
	}
}
