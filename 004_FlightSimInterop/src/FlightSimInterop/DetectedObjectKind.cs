/*
 * Names three detection results; default(DetectedObjectKind) is SIMCONNECT_DETECTED_NONE.
 */
namespace FlightSimInterop
{
    internal enum DetectedObjectKind
    {
        SIMCONNECT_DETECTED_NONE = 0,
        SIMCONNECT_DETECTED_TERRAIN = 1,
        SIMCONNECT_DETECTED_OBJECT = 2,
    }
}
