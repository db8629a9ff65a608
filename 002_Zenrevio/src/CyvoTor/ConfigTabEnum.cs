namespace CyvoTor
{
    /// <summary>
    /// The tabs of the hardware configuration window, in the order they are built.
    /// </summary>
    public enum ConfigTabEnum
    {
        COCKPIT_BUILDER,
        OVERHEAD_PANEL,
        GLARESHIELD,
        PEDESTAL,
        FMC,
        SIDE_PANEL_LEFT,
        SIDE_PANEL_RIGHT,
        EFIS_LEFT,
        LED_CONFIG,
        EFIS_RIGHT,
        ECAM,
        ISFD,
        KEYWORDS
    }
}
