/*
 * Kind of a stored value: unknown at zero, a 64-bit float, a 32-bit integer or a string.
 */
using System;

namespace FlightDataBridge {
    internal enum ValueKind {
        Unknown = 0,

        Float64 = 1,

        Int32 = 2,

        String = 3
    }
}
