namespace AlteLin
{
    /// <summary>
    /// The position lookup AircraftPosition2.LoadPositions calls, under the names the protection gave
    /// it; no source holds its body.
    /// </summary>
    internal static class _4Cc9kNKOj3YXHJRKevFD0xE0Djv
    {
        internal static float kWfbBbgkQnxgucYdgb1DcuYRD21(float latitude, float longitude, float altitude)
        {
            throw new System.NotSupportedException("_4Cc9kNKOj3YXHJRKevFD0xE0Djv: hidden body");
        }
    }
}
