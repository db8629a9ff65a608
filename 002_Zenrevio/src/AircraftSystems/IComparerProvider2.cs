/*
 * Exposes an IComparer; T is contravariant, so a provider for object can stand in for one for
 * string.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IComparerProvider2<in T>
	{
		IComparer<T> Comparer { get; }
	}
}
