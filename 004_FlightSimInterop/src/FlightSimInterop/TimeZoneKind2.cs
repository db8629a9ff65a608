/*
 * Tells unspecified, UTC, and local zones west or east of UTC apart, numbered 0 to 3.
 */
namespace FlightSimInterop
{
    internal enum TimeZoneKind2
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
