/*
 * Navigation point kinds numbered 0 to 4; COUNT (5) equals the number of kinds.
 */
namespace AircraftSystems {
    internal enum NavPointType : int {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        TACAN = 4,
        COUNT = 5,
    }
}
