/*
 * Time zone kind: unspecified, UTC, or local west or east of UTC.
 */
namespace AircraftSystems {
    internal enum ZoneKind : int {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
}
