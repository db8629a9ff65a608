/*
 * Route choices; NONE is last at 6, so a default value means REMAIN_IN_PATTERN.
 */
namespace App.Sequences
{
    internal enum RouteData
    {
        REMAIN_IN_PATTERN,
        DEPART_STRAIGHT_OUT,
        DEPART_NORTH,
        DEPART_SOUTH,
        DEPART_EAST,
        DEPART_WEST,
        NONE
    }
}
