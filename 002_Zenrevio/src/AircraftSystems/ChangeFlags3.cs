/*
 * Combinable flags that mark an item as changed, tagged, or both.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum ChangeFlags3
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2
	}
}
