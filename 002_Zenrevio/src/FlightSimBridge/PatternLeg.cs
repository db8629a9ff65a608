/*
 * Internal enum of traffic-pattern legs; NONE is zero.
 */
namespace FlightSimBridge
{
	internal enum PatternLeg
	{
		NONE,
		DOWNWIND,
		CROSSWIND,
		SHORT_FINAL,
		FINAL,
		BASE,
		UPWIND
	}
}
