/*
 * Type codes use negative values -1 to -6; 0 is INVALID, the default.
 */
namespace AircraftSystems
{
	internal enum DataTypeCode
	{
		INVALID = 0,
		INT8 = -1,
		INT16 = -2,
		INT32 = -3,
		INT64 = -4,
		FLOAT32 = -5,
		FLOAT64 = -6
	}
}
