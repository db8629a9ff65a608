/*
 * Flags where IgnoreAndPopulate, 3, equals Ignore | Populate, and Include is zero.
 */
using System;

namespace FlightDataBridge {
    [Flags]
    internal enum PopulationMode {
        Include = 0,

        Ignore = 1,

        Populate = 2,

        IgnoreAndPopulate = 3
    }
}
