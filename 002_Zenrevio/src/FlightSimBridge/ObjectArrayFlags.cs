/*
 * Combinable flags where All is Objects | Arrays (3) and Auto is a separate bit (4).
 */
using System;

namespace FlightSimBridge;

[Flags]
public enum ObjectArrayFlags {
  None = 0,

  Objects = 1,

  Arrays = 2,

  All = Objects | Arrays,

  Auto = 4,
}
