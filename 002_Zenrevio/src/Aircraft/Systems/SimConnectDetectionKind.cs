/*
 * SimConnect detection kinds: none, terrain or object, valued 0 to 2.
 */
namespace Aircraft_Systems
{
    enum SimConnectDetectionKind
    {
        SIMCONNECT_DETECTED_NONE = 0,
        SIMCONNECT_DETECTED_TERRAIN = 1,
        SIMCONNECT_DETECTED_OBJECT = 2,
    }
}
