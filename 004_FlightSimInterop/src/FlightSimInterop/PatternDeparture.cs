/*
 * Departure choices from a pattern: stay in it, straight out, four compass directions, or none.
 */
namespace FlightSimInterop {
  internal enum PatternDeparture : int {
    REMAIN_IN_PATTERN = 0,
    DEPART_STRAIGHT_OUT = 1,
    DEPART_NORTH = 2,
    DEPART_SOUTH = 3,
    DEPART_EAST = 4,
    DEPART_WEST = 5,
    NONE = 6,
  }
}
