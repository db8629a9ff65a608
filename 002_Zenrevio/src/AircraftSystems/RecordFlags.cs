/*
 * Combinable record bits, with CHANGED as 1, TAGGED as 2 and BLOCK as 4; DEFAULT means none are
 * set.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum RecordFlags
	{
		DEFAULT =		0,
		CHANGED =		1,
		TAGGED =		2,
		BLOCK =			(1 << 2),
	}
}
