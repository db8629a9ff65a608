/*
 * Value kinds; Float64 is 1 and Int32 is 2, unlike their declaration order.
 */
namespace FlightSimInterop
{
    internal enum DataType
    {
        Unknown = 0,
        Int32 = 2,
        Float64 = 1,
        String = 3
    }
}
