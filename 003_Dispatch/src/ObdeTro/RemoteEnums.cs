namespace ObdeTro
{
    /// <summary>
    /// The values are powers of two so states combine by OR, e.g. HasAtt | HasPos = 3. Without
    /// [Flags], ToString prints 3 rather than the names.
    /// </summary>
    enum IRSAlignType
    {
        None = 0,
        HasAtt = 1,
        HasPos = 2,
        HasHeading = 4,
    }

    /// <summary>
    /// This selects the category returned by IAircraftDataSource.getMapData.
    /// </summary>
    enum MapDataEnum
    {
        Airports,
        HighNavaids,
        Navaids,
        Fixes,
    }

    enum MapOptionsEnum
    {
        Weather,
        Stations,
        Waypoints,
        Airports,
        Data,
        Pos,
        Terrain,
    }

    enum NavModeEnum
    {
        NONE,
        TOGA,
        MCP_SPEED,
        FMS_SPEED,
        N1,
        ARM,
        RETARD,
        THROTTLE_HOLD,
        GLIDESLOPE,
        FLARE,
        VORLOC,
        VERTICAL_SPEED,
        HEADING,
        ALTACQ,
        ALTHOLD,
        LNAV,
        VNAV,
        VNAV_SPEED,
        VNAV_PATH,
        VNAV_ALT,
        GARed,
        GA,
        ActiveButEmpty,
        GLIDEPATH,
        FAC,
        BACKCOURSE,
    }

    enum RMPDisplayMode
    {
        Off,
        Dashed,
        NAV,
        HF,
        Sense,
        Data,
        ADF,
    }

    enum ThrustLimitEnum
    {
        TO,
        TO1,
        TO2,
        CLB,
        CLB1,
        CLB2,
        GA,
        AUTO,
        CON,
        CRZ,
        CUTBACK,
    }
}
