/*
 * Collection contract whose mutating methods return an IDeque, so calls can be chained, as in
 * Add(x).Reverse().
 */
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IDeque<T0> : IEnumerable<T0>
	{																		IDeque<T0>
	Clear();																	IDeque<T0>
	Add(
			T0				item);												IDeque<T0>
	Reverse();																	T0
	Pop();																	}
}
