/*
 * Runway and ground surface kinds numbered implicitly from 0 in declared order, so inserting or
 * reordering a member shifts every later value and changes any number already stored or exchanged.
 */
namespace FlightSimBridge
{
    internal enum SurfaceType
    {
        SIMCONNECT_SURFACE_TYPE_CONCRETE,
        SIMCONNECT_SURFACE_TYPE_GRASS,
        SIMCONNECT_SURFACE_TYPE_WATER,
        SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY,
        SIMCONNECT_SURFACE_TYPE_ASPHALT,
        SIMCONNECT_SURFACE_TYPE_SHORT_GRASS,
        SIMCONNECT_SURFACE_TYPE_LONG_GRASS,
        SIMCONNECT_SURFACE_TYPE_HARD_TURF,
        SIMCONNECT_SURFACE_TYPE_SNOW,
        SIMCONNECT_SURFACE_TYPE_ICE,
        SIMCONNECT_SURFACE_TYPE_URBAN,
        SIMCONNECT_SURFACE_TYPE_FOREST,
        SIMCONNECT_SURFACE_TYPE_DIRT,
        SIMCONNECT_SURFACE_TYPE_CORAL,
        SIMCONNECT_SURFACE_TYPE_GRAVEL,
        SIMCONNECT_SURFACE_TYPE_OIL_TREATED,
        SIMCONNECT_SURFACE_TYPE_STEEL_MATS,
        SIMCONNECT_SURFACE_TYPE_BITUMINUS,
        SIMCONNECT_SURFACE_TYPE_BRICK,
        SIMCONNECT_SURFACE_TYPE_MACADAM,
        SIMCONNECT_SURFACE_TYPE_PLANKS,
        SIMCONNECT_SURFACE_TYPE_SAND,
        SIMCONNECT_SURFACE_TYPE_SHALE,
        SIMCONNECT_SURFACE_TYPE_TARMAC,
        SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK,
        /// <summary>
        /// LAST is 25, one past WRIGHT_FLYER_TRACK at 24, and closes the contiguous range starting
        /// at CONCRETE = 0.
        /// </summary>
        SIMCONNECT_SURFACE_TYPE_LAST,
        SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
        /// <summary>
        /// Implicitly 255, one above the explicit UNKNOWN = 254.
        /// </summary>
        SIMCONNECT_SURFACE_TYPE_UNDEFINED,
    }
}
