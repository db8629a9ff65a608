/*
 * Public enum with a single member, RANDOM, which equals zero.
 */
namespace FlightSimInterop
{
    public enum RandomMode
    {
        RANDOM
    }
}
