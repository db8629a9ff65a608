/*
 * Result of a write, None at 0 then Success, Overflow and Invalid.
 */
namespace FlightSimInterop
{
    internal enum WriteResult
    {
        None,
        Success,
        Overflow,
        Invalid
    }
}
