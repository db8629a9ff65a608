/*
 * Landing kinds: ANY is zero, followed by FULL_STOP and TOUCHDOWN.
 */
namespace FlightSimInterop
{
    internal enum LandingType
    {
        ANY,
        FULL_STOP,
        TOUCHDOWN
    }
}
