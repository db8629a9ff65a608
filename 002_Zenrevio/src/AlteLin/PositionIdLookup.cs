namespace AlteLin
{
    /// <summary>
    /// The position lookup AircraftPosition2.LoadPositions calls for a drifted position's id; no
    /// source holds its body.
    /// </summary>
    internal static class PositionIdLookup
    {
        internal static float GetId(float latitude, float longitude, float altitude)
        {
            throw new System.NotSupportedException("PositionIdLookup: hidden body");
        }
    }
}
