/// <summary>
/// Detection result codes 0 to 2 (none, terrain or object), numbered implicitly.
/// </summary>
internal enum TerrainDetection
{
    SIMCONNECT_DETECTED_NONE,
    SIMCONNECT_DETECTED_TERRAIN,
    SIMCONNECT_DETECTED_OBJECT,
}
