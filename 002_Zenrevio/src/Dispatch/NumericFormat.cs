/*
 * Numeric types are coded -1 to -6, and zero is INVALID, so a default value is invalid.
 */
namespace Dispatch
{
    public enum NumericFormat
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
