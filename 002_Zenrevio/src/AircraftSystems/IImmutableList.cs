/*
 * Enumerable list whose Append and Reversed return lists rather than changing this one; Last reads
 * the final item.
 */
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IImmutableList<T> : IEnumerable<T>, IEnumerable
	{
		IImmutableList<T> Duplicate();

		IImmutableList<T> Append(T item);

		IImmutableList<T> Reversed();

		T Last();
	}
}
