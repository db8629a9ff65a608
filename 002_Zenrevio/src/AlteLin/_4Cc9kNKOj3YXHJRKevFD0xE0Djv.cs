namespace AlteLin
{
    /// <summary>
    /// The position lookup AircraftPosition2.LoadPositions calls (the names the protection gave it):
    /// latitude, longitude and altitude in metres give a float, as MagneticDeclination gives the
    /// declination at a position.
    /// </summary>
    internal static class _4Cc9kNKOj3YXHJRKevFD0xE0Djv
    {
        /// <summary>
        /// MagneticDeclination's grid has no altitude term, so the altitude is not used.
        /// </summary>
        internal static float kWfbBbgkQnxgucYdgb1DcuYRD21(float latitude, float longitude, float altitude)
        {
            return MagneticDeclination.Instance.GetDeclination(latitude, longitude);
        }
    }
}
