/*
 * Names data sizes by negative codes; INVALID is zero, the only non-negative value.
 */
namespace App.Views
{
    internal enum ClientDataType
    {
        INVALID,
        INT8 = -1,
        INT16 = -2,
        INT32 = -3,
        INT64 = -4,
        FLOAT32 = -5,
        FLOAT64 = -6
    }
}
