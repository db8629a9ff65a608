/*
 * Navigation object kinds; COUNT equals 4, the number of kinds declared before it.
 */
namespace FlightSimBridge
{
    public enum NavigationKind
    {

        AIRPORT,
        
        WAYPOINT,
        
        NDB,
        
        VOR,
        
        COUNT
    }
}
