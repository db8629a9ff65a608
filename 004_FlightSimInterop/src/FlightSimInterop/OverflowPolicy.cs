/*
 * Overflow policies numbered 0 to 3, Wait being value 0 and so the default.
 */
namespace FlightSimInterop
{
    internal enum OverflowPolicy
    {
        Wait,
        DropNewest,
        DropOldest,
        DropWrite
    }
}
