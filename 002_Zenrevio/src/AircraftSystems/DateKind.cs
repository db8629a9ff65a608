/*
 * Date kind choice: local, UTC, unspecified or round-trip, numbered 0 to 3.
 */
namespace AircraftSystems {
    public enum DateKind : int {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3,
    }
}
