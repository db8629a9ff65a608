/*
 * Three block states numbered 0 to 2, with BEGIN as the default.
 */
namespace FlightSimInterop
{
    internal enum BlockState
    {
        BEGIN,
        IF,
        ELSE
    }
}
