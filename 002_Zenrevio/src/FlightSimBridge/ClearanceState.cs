/*
 * Five clearance states, implicitly numbered 0 to 4 in declaration order.
 */
namespace FlightSimBridge
{
	internal enum ClearanceState
	{
		NONE,
		HOLDSHORT,
		TAXI_AND_HOLD,
		CLEARED,
		OUT_OF_AREA
	}
}
