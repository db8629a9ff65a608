/*
 * Autopilot bit flags combined with OR, where NONE is zero and each other member is a single bit.
 * Bits 1, 2 and 64 through 2^19 are left unnamed.
 */
using System;

namespace Dispatch
{
	[Flags]
	internal enum AutopilotFlags
	{
		NONE = 0,
		SPEED_REQUESTED = 4,
		THROTTLE_REQUESTED = 8,
		COMPUTE_VERTICAL_SPEED = 16,
		ALTITUDE_IS_AGL = 32,
		ON_GROUND = 1048576,
		REVERSE = 2097152,
		WRAP_TO_FIRST = 4194304
	}
}
