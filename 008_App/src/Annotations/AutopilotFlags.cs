/*
 * Combinable bit flags in which each member is a distinct power of two and NONE is zero.
 */
using System;

namespace Annotations
{
	[Flags]
	internal enum AutopilotFlags
	{
		NONE = 0,
		SPEED_REQUESTED = 4,
		THROTTLE_REQUESTED = 8,
		COMPUTE_VERTICAL_SPEED = 0x10,
		ALTITUDE_IS_AGL = 0x20,
		ON_GROUND = 0x100000,
		REVERSE = 0x200000,
		WRAP_TO_FIRST = 0x400000
	}
}
