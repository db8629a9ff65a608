/*
 * Kinds of navigation aid, with COUNT (4) equal to the number of real kinds.
 */
namespace Dispatch
{
    public enum NavigationAidType
    {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        COUNT = 4
    }
}
