/*
 * Guidance mode codes: NONE is 0 and four further modes are numbered 1 to 4.
 */
namespace AircraftSystems {
    internal enum GuidanceMode : int {
        NONE = 0,
        OWNNAV = 1,
        VECTORS_ROUTE = 2,
        VECTORS_INTERCEPT_LEFT = 3,
        VECTORS_INTERCEPT_RIGHT = 4,
    }
}
