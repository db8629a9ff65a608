/*
 * NONE is implicitly 0, and the following kinds count up to ATC at 6.
 */
namespace AircraftSystems
{
    internal enum WaypointType : int
    {
        NONE,
        AIRPORT,
        INTERSECTION,
        VOR,
        NDB,
        USER,
        ATC
    }
}
