/*
 * Bit flags: DEFAULT is zero, CHANGED is 1 and TAGGED is 2, so both set gives 3.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum ChangeFlags
	{
		DEFAULT,
		CHANGED,
		TAGGED
	}
}
