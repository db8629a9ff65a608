/*
 * All equals 3, which is Objects | Arrays; Auto is a separate bit, 4, and is not part of All.
 */
using System;

namespace FlightDataBridge {
    [Flags]
    internal enum SerializationTargets {
        None = 0,

        Objects = 1,

        Arrays = 2,

        All = None | Objects | Arrays,

        Auto = 4
    }
}
