/*
 * Lists five facility kinds, numbered 0 to 4.
 */
namespace FlightSimInterop
{
    internal enum FacilityType
    {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        TACAN = 4,
        /// <summary>
        /// COUNT equals the number of kinds before it, so it can size arrays or bound loops over
        /// them.
        /// </summary>
        COUNT = 5,
    }
}
