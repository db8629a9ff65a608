namespace Aircraft_Systems
{
    /// <summary>
    /// Option flags for querying terrain information
    /// </summary>
    [System.Flags]
    internal enum TerrainProbeFlags
    {
        /// <summary>
        /// The flags sit in bits 16 to 19, leaving the low 16 bits clear.
        /// </summary>
        TERRAIN = 0x00010000,
        PLATFORMS = 0x00020000,
        BATHYMETRY = 0x00040000,
        IGNORE_WAVES = 0x00080000,
        /// <summary>
        /// TERRAIN_AVG is an alias with the same value as IGNORE_WAVES, so both names set the same
        /// bit.
        /// </summary>
        TERRAIN_AVG = IGNORE_WAVES,
    }
}
