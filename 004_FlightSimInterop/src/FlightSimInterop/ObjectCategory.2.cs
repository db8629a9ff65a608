/*
 * Object categories where ALL and ALL_CRAFT both equal 1, so AIRCRAFT and later members continue
 * from 2.
 */
namespace FlightSimInterop
{
	internal enum ObjectCategory
	{
		USER,
		ALL,
		ALL_CRAFT = 1,
		AIRCRAFT,
		HELICOPTER,
		BOAT,
		GROUND,
		MISSION,
		MOBILE_SCENERY
	}
}
