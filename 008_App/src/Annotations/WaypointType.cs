/*
 * Waypoint kinds; NONE (0) is the default.
 */
namespace Annotations
{
    internal enum WaypointType
    {
        NONE = 0,
        AIRPORT = 1,
        INTERSECTION = 2,
        VOR = 3,
        NDB = 4,
        USER = 5,
        ATC = 6,
    }
}
