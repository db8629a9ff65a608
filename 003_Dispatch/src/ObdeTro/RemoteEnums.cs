/*
 * Public enums shared by the ObdeTro contracts. Most members take implicit numbers, so inserting
 * or moving a member renumbers those after it. Several enums hold names that differ only in case,
 * such as TOGA (1) and toga (33) in NavModeEnum, which are separate values.
 */
namespace ObdeTro
{
    /// <summary>
    /// HasAtt, HasPos and HasHeading are single bits, but the enum has no [Flags]. The upper-case
    /// names are aliases, so FULL_ALIGN equals HasHeading (4), and ToString on 4 may return either
    /// name.
    /// </summary>
    public enum IRSAlignType
    {
        None = 0,
        HasAtt = 1,
        HasPos = 2,
        HasHeading = 4,
        FULL_ALIGN = HasHeading,
        PARTIAL_ALIGN = HasPos,
        ATT_ONLY = HasAtt,
        NO_ALIGN = None
    }

    /// <summary>
    /// Implicit numbering continues from the member just before. VOR is 2 and NDB is 1, so
    /// HIGH_NAVAIDS becomes 2, AIRPORTS 3, LOW_NAVAIDS 4 and FIXES 5. That makes HIGH_NAVAIDS equal
    /// to Navaids and VOR, and AIRPORTS equal to Fixes.
    /// </summary>
    public enum MapDataEnum
    {
        Airports,
        HighNavaids,
        Navaids,
        Fixes,
        VOR = Navaids,
        NDB = HighNavaids,
        HIGH_NAVAIDS,
        AIRPORTS,
        LOW_NAVAIDS,
        FIXES
    }

    public enum MapOptionsEnum
    {
        Weather,
        Stations,
        Waypoints,
        Airports,
        Data,
        Pos,
        Terrain,
    }

    public enum NavModeEnum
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
        OFF,
        FLCH,
        ILS_AUTOLAND,
        MAN_LAND,
        nav,
        none,
        fmaFlex,
        toga,
        ld,
        vorLoc,
        vnav_pth,
        rta,
        ALTS,
        ALT,
        VOR_LOC,
        GS,
        LOC,
        T_R,
        HDG_HOLD,
        VS,
        CMD_A,
        Flch_LNAV_VNAV,
        AltHold,
        CWS,
        CWS_P,
        T_I_L_F_Failure,
        Landing,
        CWS_R,
        TO_GA,
        GS_ARM,
        CWS_A,
        FMC_MCP,
        VNV_THRUST,
        VNV_PATH,
        GA_INIT,
        ILS,
        FMS,
        VOR,
        RNAV_APPR,
        GP_APPR,
        LLZ_APPR,
        APPROACH,
        RNAV_V_APP,
        RNAV_V_APP_DIMMED,
        BACKCOURSE_TRACK,
        Eng1TO,
        GlideSlope,
        Flare,
        GlidePath,
        VerticalSpeed,
        R,
        ATTENTION,
        flare,
        rollout,
        land,
        dual,
        single
    }

    /// <summary>
    /// BLANK (12) and Blank (18) are distinct values.
    /// </summary>
    public enum RMPDisplayMode
    {
        Off,
        Dashed,
        NAV,
        HF,
        Sense,
        Data,
        ADF,
        LightTest,
        VHF,
        ILS_VOR_MLS_BFO,
        ILS_VOR_MLS_BFO_DME,
        SEL,
        BLANK,
        STRIP,
        FMC_VALUE,
        INCREMENT_VALUE,
        FREQ_VALUE,
        FLIGHT_NUMBER,
        Blank,
        Sensitivity,
        VHFCom,
        Vor
    }

    /// <summary>
    /// AUTO (7) and auto (19) are likewise separate members.
    /// </summary>
    public enum ThrustLimitEnum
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
        TOGA,
        FULL_THRUST,
        CLB_CTBK,
        D_TO_1,
        D_TO_2,
        CLB_1,
        CLB_2,
        IDLE,
        auto,
        FLEX,
        clb15PFLX,
        D1,
        clb10P,
        CLIMB,
        CRUISE,
        DIRECT
    }
}
