/*
 * Container flags; All equals Objects | Arrays, and Auto is a separate bit.
 */
using System;

namespace FlightSimInterop {
  [Flags]
  public enum ContainerKinds : int {
    None = 0,
    Objects = 1,
    Arrays = 2,
    All = 3,
    Auto = 4,
  }
}
