/*
 * Bit flags set above the low 16 bits; TERRAIN_AVG is the same bit as IGNORE_WAVES.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    [System.Flags]
    internal enum SurfaceFlags
    {
        TERRAIN = 0x10000,
        PLATFORMS = 0x20000,
        BATHYMETRY = 0x40000,
        IGNORE_WAVES = 0x80000,
        TERRAIN_AVG = IGNORE_WAVES
    }
}
