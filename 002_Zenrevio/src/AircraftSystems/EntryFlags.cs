/*
 * Combinable entry flags: TAGGED is bit 0 and UNBLOCK is bit 1.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum EntryFlags
	{
		DEFAULT		=		0,
		TAGGED		=		1,
		UNBLOCK		=		(1 << 1),
	}
}
