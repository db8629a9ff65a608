/*
 * Flags enum with Ignore as zero, so callers test for Merge by masking bit 1.
 */
using System;

namespace FlightDataBridge {
    [Flags]
    internal enum MergeMode {
        Ignore = 0,

        Merge = 1
    }
}
