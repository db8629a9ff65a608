/*
 * Object categories numbered from USER at 0 to GROUND at 5.
 */
namespace FlightSimBridge
{
	public enum ObjectCategory2
	{
		USER,
		ALL,
		AIRCRAFT,
		HELICOPTER,
		BOAT,
		GROUND
	}
}
