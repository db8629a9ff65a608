/*
 * Time zone kinds; Unspecified is 0, the default value.
 */
namespace AircraftSystems
{
    internal enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
}
