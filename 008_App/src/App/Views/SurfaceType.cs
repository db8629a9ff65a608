/*
 * Surface kinds backed by int. Values 0 to 24 are consecutive named surfaces. LAST, at 25, equals
 * the number of named surfaces before it, so a loop from 0 while below LAST visits each of them
 * once. UNKNOWN and UNDEFINED sit far above that range.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum SurfaceType : int {
        
        SIMCONNECT_SURFACE_TYPE_CONCRETE = 0,
        
        SIMCONNECT_SURFACE_TYPE_GRASS = 1,
        
        SIMCONNECT_SURFACE_TYPE_WATER = 2,
        
        SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY = 3,
        
        SIMCONNECT_SURFACE_TYPE_ASPHALT = 4,
        
        SIMCONNECT_SURFACE_TYPE_SHORT_GRASS = 5,
        
        SIMCONNECT_SURFACE_TYPE_LONG_GRASS = 6,
        
        SIMCONNECT_SURFACE_TYPE_HARD_TURF = 7,
        
        SIMCONNECT_SURFACE_TYPE_SNOW = 8,
        
        SIMCONNECT_SURFACE_TYPE_ICE = 9,
        
        SIMCONNECT_SURFACE_TYPE_URBAN = 10,
        
        SIMCONNECT_SURFACE_TYPE_FOREST = 11,
        
        SIMCONNECT_SURFACE_TYPE_DIRT = 12,
        
        SIMCONNECT_SURFACE_TYPE_CORAL = 13,
        
        SIMCONNECT_SURFACE_TYPE_GRAVEL = 14,
        
        SIMCONNECT_SURFACE_TYPE_OIL_TREATED = 15,
        
        SIMCONNECT_SURFACE_TYPE_STEEL_MATS = 16,
        
        SIMCONNECT_SURFACE_TYPE_BITUMINUS = 17,
        
        SIMCONNECT_SURFACE_TYPE_BRICK = 18,
        
        SIMCONNECT_SURFACE_TYPE_MACADAM = 19,
        
        SIMCONNECT_SURFACE_TYPE_PLANKS = 20,
        
        SIMCONNECT_SURFACE_TYPE_SAND = 21,
        
        SIMCONNECT_SURFACE_TYPE_SHALE = 22,
        
        SIMCONNECT_SURFACE_TYPE_TARMAC = 23,
        
        SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK = 24,
        
        /// <summary>
        /// This is not a surface itself, and 25 through 253 have no names, so a range check should
        /// stop before this value.
        /// </summary>
        SIMCONNECT_SURFACE_TYPE_LAST = 25,
        
        /// <summary>
        /// UNKNOWN (254) and UNDEFINED (255) fit in one byte but are above LAST, so a check such as
        /// value &lt; LAST excludes both.
        /// </summary>
        SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
        
        SIMCONNECT_SURFACE_TYPE_UNDEFINED = 255,
    }
}
