/*
 * Supplies a sequence of ItemRecord values through one enumeration method.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal interface IItemSource
	{
		IEnumerable<ItemRecord> GetItems();
	}
}
