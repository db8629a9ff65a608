/*
 * Bit flags for object events, each a distinct power of two, so they can be combined with OR.
 */
using System;

namespace FlightDataBridge;

[Flags]
internal enum ObjectEventFlags
{
	CREATE = 0x1,
	DESTROY = 0x2,
	SIMULATE = 0x4,
	LOCATION_CHANGED = 0x8,
	EVENT = 0x10
}
