/*
 * Combinable autopilot bit flags; each nonzero member is a distinct power of two.
 */
using System;

namespace FlightSimInterop {
  [Flags]
  internal enum AutopilotFlags : int {
    NONE = 0,
    SPEED_REQUESTED = 4,
    THROTTLE_REQUESTED = 8,
    COMPUTE_VERTICAL_SPEED = 16,
    ALTITUDE_IS_AGL = 32,
    ON_GROUND = 1048576,
    REVERSE = 2097152,
    WRAP_TO_FIRST = 4194304,
  }
}
