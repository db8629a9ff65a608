/*
 * Five rates numbered 0 to 4; NEVER is zero and the default.
 */
namespace FlightSimInterop;

internal enum UpdateFrequency
{
	NEVER,
	ONCE,
	VISUAL_FRAME,
	SIM_FRAME,
	SECOND
}
