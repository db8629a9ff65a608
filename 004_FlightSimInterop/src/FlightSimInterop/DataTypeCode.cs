/*
 * Codes are zero or negative: INVALID is 0, the numeric types count down from -1 to -6.
 */
namespace FlightSimInterop;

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
