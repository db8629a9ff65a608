/*
 * Traffic pattern exit choices, with NONE declared last at 6 rather than at zero.
 */
namespace FlightDataBridge {
    internal enum PatternExit {
        REMAIN_IN_PATTERN,

        DEPART_STRAIGHT_OUT,

        DEPART_NORTH,

        DEPART_SOUTH,

        DEPART_EAST,

        DEPART_WEST,

        NONE
    }
}
