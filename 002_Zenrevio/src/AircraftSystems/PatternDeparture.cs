/*
 * Implicit values put REMAIN_IN_PATTERN at 0 and NONE last, at 6.
 */
namespace AircraftSystems
{
    internal enum PatternDeparture : int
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
