/*
 * Combinable autopilot option bits: options use bits 2 to 5, while ground, reverse and wrap use
 * bits 20 to 22.
 */
using System;

namespace Aviation.Simulation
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
