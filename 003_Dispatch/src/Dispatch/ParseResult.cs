/*
 * Parse outcomes: None at zero, then Success, Overflow and Invalid.
 */
namespace Dispatch
{
    internal enum ParseResult
    {
        None = 0,
        Success = 1,
        Overflow = 2,
        Invalid = 3,
    }
}
