/*
 * Two starting modes: parked (0, the default) or en route (1).
 */
namespace Annotations 
    {
    internal enum StartMode
        {
        INIT_PARKED
        ,INIT_ENROUTE
        }
    }
