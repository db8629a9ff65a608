/*
 * Departure instructions for leaving a pattern, with NONE last at value six.
 */
namespace Dispatch
{
    enum DepartureInstruction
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
