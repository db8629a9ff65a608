/*
 * Tells what was detected: nothing (0), terrain (1) or an object (2).
 */
namespace Annotations 
    {
    internal enum DetectedObjectKind
    { 
    SIMCONNECT_DETECTED_NONE
    ,SIMCONNECT_DETECTED_TERRAIN
    ,SIMCONNECT_DETECTED_OBJECT
    }
    }
