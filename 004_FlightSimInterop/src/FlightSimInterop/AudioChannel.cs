/*
 * Audio channel names, numbered implicitly from NONE at 0 to B at 6.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum AudioChannel
    {
        NONE,
        LEFT,
        RIGHT,
        CENTER,
        WATER,
        A,
        B
    }
}
