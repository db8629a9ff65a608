/*
 * Five clearance states; the default value 0 is NONE, OUT_OF_AREA is 4.
 */
namespace AircraftSystems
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
