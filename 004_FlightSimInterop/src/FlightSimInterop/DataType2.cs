/*
 * Type codes are zero or negative: INVALID is 0, and the typed values run from -1 to -6.
 */
namespace FlightSimInterop
{
    internal enum DataType2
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
