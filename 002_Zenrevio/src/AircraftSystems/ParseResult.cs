/*
 * Four parse outcomes; None is zero and is separate from Success, which is 1.
 */
namespace AircraftSystems
{
    internal enum ParseResult
    {
        None,
        Success,
        Overflow,
        Invalid
    }
}
