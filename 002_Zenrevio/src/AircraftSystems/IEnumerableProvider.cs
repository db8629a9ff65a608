/*
 * Supplies IEnumerator<T> instances through CreateEnumerator instead of implementing
 * IEnumerable<T> itself.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IEnumerableProvider<T>
	{
		IEnumerator<T> CreateEnumerator();
	}
}
