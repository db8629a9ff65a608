/*
 * Navaid kinds numbered 0 to 3; COUNT equals 4, the number of kinds declared before it.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal enum NavaidType
    {
        AIRPORT,
        WAYPOINT,
        NDB,
        VOR,
        COUNT
    }
#pragma warning restore 169

#pragma warning restore 649


}
