/*
 * Five clearance states, valued from NONE (0) through OUT_OF_AREA (4).
 */
namespace FlightSimInterop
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
