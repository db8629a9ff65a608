/*
 * Numeric type codes are negative; INVALID is zero, so defaults are invalid.
 */
namespace FlightSimBridge;

public enum NumericDataType
{
  INVALID = 0,
  INT8 = -1,
  INT16 = -2,
  INT32 = -3,
  INT64 = -4,
  FLOAT32 = -5,
  FLOAT64 = -6
}
