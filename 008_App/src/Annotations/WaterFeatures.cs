/*
 * Single-bit flags; TERRAIN_AVG shares IGNORE_WAVES's bit, so the two can't be told apart.
 */
using System;

namespace Annotations {
    [Flags]
    internal enum WaterFeatures {
        TERRAIN = 0x10000,
        PLATFORMS = 131072,
        BATHYMETRY = 262144,
        IGNORE_WAVES = 0x80000,
        TERRAIN_AVG = IGNORE_WAVES,
    }
}
