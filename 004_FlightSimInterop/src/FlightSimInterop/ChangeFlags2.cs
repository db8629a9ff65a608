/*
 * Combinable change markers; DEFAULT (zero) means no flag is set.
 */
using System;

namespace FlightSimInterop {
  [Flags]
  internal enum ChangeFlags2 : int {
    DEFAULT = 0,
    CHANGED = 1,
    TAGGED = 2,
    BLOCK = 4,
  }
}
