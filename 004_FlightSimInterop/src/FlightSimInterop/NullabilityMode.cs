/*
 * Four nullability settings numbered 0 to 3; Default is zero.
 */
namespace FlightSimInterop
{
    internal enum NullabilityMode
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3,
    }
}
