/*
 * Navigation point types numbered 0 to 3, with COUNT (4) giving how many there are.
 */
namespace AircraftSystems
{
    public enum NavaidType
    {
        AIRPORT,
        WAYPOINT,
        NDB,
        VOR,
        COUNT
    }
}
