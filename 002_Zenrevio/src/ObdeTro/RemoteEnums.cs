using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ObdeTro
{
    /// <summary>
    /// Sent as an array through IMCP.setFlightModes. Members have implicit ordinals, so a reorder
    /// shifts the meaning of every value after the change.
    /// </summary>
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
    }

    public enum MapDataEnum
    {
        Airports,
        HighNavaids,
        Navaids,
        Fixes,
    }

    internal enum MapOptionsEnum
    {
        Weather,
        Stations,
        Waypoints,
        Airports,
        Data,
        Pos,
        Terrain,
    }

    internal enum RMPDisplayMode
    {
        Off,
        Dashed,
        NAV,
        HF,
        Sense,
        Data,
        ADF,
        LightTest,
    }

    /// <summary>
    /// Values are powers of two so alignment stages can be combined; for example attitude plus
    /// heading gives 1 | 4 = 5. The enum carries no [Flags] attribute, so combined values print as
    /// numbers.
    /// </summary>
    internal enum IRSAlignType
    {
        None = 0,
        HasAtt = 1,
        HasPos = 2,
        HasHeading = 4,
    }

    internal enum ThrustLimitEnum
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
