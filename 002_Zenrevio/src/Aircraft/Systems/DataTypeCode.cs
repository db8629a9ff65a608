/*
 * Numeric type codes: INVALID is zero, and each real type is negative, from -1 to -6.
 */
namespace Aircraft_Systems
{
    enum DataTypeCode
    {
        INVALID = 0,
        INT8 = -1,
        INT16 = -2,
        INT32 = -3,
        INT64 = -4,
        FLOAT32 = -5,
        FLOAT64 = -6,
    }
}
