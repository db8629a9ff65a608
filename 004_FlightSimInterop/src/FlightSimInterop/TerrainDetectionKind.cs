#pragma warning disable CS1591

namespace FlightSimInterop
{
    /// <summary>
    /// NONE is 0, so the default value means no collision; only OBJECT has an object id.
    /// </summary>
    internal enum TerrainDetectionKind
    {
        // Summary:
        //     No collision
        SIMCONNECT_DETECTED_NONE,
        // Summary:
        //     Collision with the terrain (no Object ID)
        SIMCONNECT_DETECTED_TERRAIN,
        // Summary:
        //     Collision with an aircraft object
        SIMCONNECT_DETECTED_OBJECT
    }
}
