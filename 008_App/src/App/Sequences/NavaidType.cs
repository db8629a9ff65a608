/*
 * Navigation facility kinds. COUNT is 4, the number of kinds before it.
 */
namespace App.Sequences
{
    internal enum NavaidType
    {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        COUNT = 4,
    }
}
