/*
 * Combinable block state bits; DEFAULT is zero, which means no flag is set.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum BlockFlags
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2,
		BLOCK = (1 << 2),
	}
}
