/*
 * Three detection outcomes numbered 0 to 2, with NONE first.
 */
namespace AircraftSystems
{
    internal enum DetectionKind
    {
        SIMCONNECT_DETECTED_NONE,

        SIMCONNECT_DETECTED_TERRAIN,

        SIMCONNECT_DETECTED_OBJECT,
    }
}
