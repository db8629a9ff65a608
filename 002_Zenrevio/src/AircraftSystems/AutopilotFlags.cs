/*
 * Bit flags for autopilot requests and state that can be combined; NONE sets no bit.
 */
using System;

namespace AircraftSystems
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
