/*
 * Names four time zone kinds, with Unspecified as the zero default.
 */
namespace FlightSimInterop
{
    internal enum TimeZoneKind
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3
    }
}
