/*
 * Combines an event channel and locking with predicate lookup through TryFind and retrieval of all
 * items through TryGetAll, both in try-pattern form.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IFindable<T0> :
		IEventChannel<T0>,
		ILockable
	{																		bool
	TryFind(
			Predicate<T0>									match,
			out T0											result);		bool
	TryGetAll(
			out IList<T0>									items);			}
}
