/*
 * Enumerates three measurement units, numbered 0 to 2 in declared order.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal enum AngleUnit
    {
        RADIANS,
        DEGREES,
        METERS
    }
#pragma warning restore 169

#pragma warning restore 649
}
