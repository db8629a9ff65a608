/*
 * What a detection hit: nothing, terrain, or an object.
 */
namespace App.Sequences
{
    internal enum DetectedObjectKind
    {
        SIMCONNECT_DETECTED_NONE = 0,
        SIMCONNECT_DETECTED_TERRAIN = 1,
        SIMCONNECT_DETECTED_OBJECT = 2,
    }
}
