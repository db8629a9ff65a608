/*
 * Internal enum of thermal view modes; NONE is zero.
 */
namespace FlightSimBridge
{
	internal enum ThermalView
	{
		NONE,
		IR,
		IR_BLACK_HOT,
		GDATA
	}
}
