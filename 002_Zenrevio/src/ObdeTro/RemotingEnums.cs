/*
 * Defines the public set of identifiers exchanged with the remote side, plus three internal
 * display-mode enums that each start at Off.
 */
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
    /// Values have no explicit numbers and cross the service as ints in pushValue, so both ends
    /// must share this exact order. Insert new members only at the end.
    /// </summary>
    public enum RemoteControlEnum
    {
        /// <summary>
        /// Numbering starts here at 0 and rises by one per member, so V_MCP_HEADING is 32,
        /// V_MSP_CRS1 is 35 and I_MCP_AT is 79; moving or deleting a member shifts every later int.
        /// </summary>
        G_TQ_ATLeftPower,
        G_TQ_ATRightPower,
        G_TQ_TRIMUP,
        G_TQ_TRIMDOWN,
        S_TQ_TOGA,
        S_TQ_AT_DISENGAGE,
        S_TQ_CUTOFF1,
        S_TQ_CUTOFF2,
        S_TQ_HORNCUTOUT,
        S_MCP_N1,
        S_MCP_SPEED,
        S_MCP_AT,
        S_MCP_VNAV,
        S_MCP_LVLCHANGE,
        S_MCP_HDG_SEL,
        S_MCP_LNAV,
        S_MCP_VORLOC,
        S_MCP_APP,
        S_MCP_ALTHOLD,
        S_MCP_VS,
        S_MCP_CMDA,
        S_MCP_CMDB,
        S_MCP_CWSA,
        S_MCP_CWSB,
        S_MCP_AP_DISENGAGE,
        S_MCP_FD1,
        S_MCP_FD2,
        S_MCP_CO,
        S_MCP_BANK_LIMIT,
        S_MCP_SI,
        S_MCP_AI,
        V_MCP_SPEED,
        V_MCP_HEADING,
        V_MCP_ALT,
        V_MCP_VS,
        /// <summary>
        /// The name V_MSP_CRS1 breaks the MCP pattern of its neighbours. Renaming it changes the
        /// member name that DataContract serialization uses.
        /// </summary>
        V_MSP_CRS1,
        V_MCP_CRS2,
        /// <summary>
        /// The EFIS1 block (37 to 57) and the EFIS2 block (58 to 78) list the same suffixes in the
        /// same order, so each EFIS2 value is its EFIS1 counterpart plus 21.
        /// </summary>
        S_EFIS1_WXR,
        S_EFIS1_STA,
        S_EFIS1_WPT,
        S_EFIS1_ARPT,
        S_EFIS1_DATA,
        S_EFIS1_POS,
        S_EFIS1_TERR,
        S_EFIS1_TFC,
        S_EFIS1_CTR,
        S_EFIS1_FPV,
        S_EFIS1_METERS,
        S_EFIS1_SEL1,
        S_EFIS1_SEL2,
        S_EFIS1_MODE,
        S_EFIS1_RANGE,
        S_EFIS1_BAROMODE,
        S_EFIS1_MINSMODE,
        S_EFIS1_BAROSTD,
        S_EFIS1_MINSRESET,
        E_EFIS1_MINIMUMS,
        E_EFIS1_BARO,
        S_EFIS2_WXR,
        S_EFIS2_STA,
        S_EFIS2_WPT,
        S_EFIS2_ARPT,
        S_EFIS2_DATA,
        S_EFIS2_POS,
        S_EFIS2_TERR,
        S_EFIS2_TFC,
        S_EFIS2_CTR,
        S_EFIS2_FPV,
        S_EFIS2_METERS,
        S_EFIS2_SEL1,
        S_EFIS2_SEL2,
        S_EFIS2_MODE,
        S_EFIS2_RANGE,
        S_EFIS2_BAROMODE,
        S_EFIS2_MINSMODE,
        S_EFIS2_BAROSTD,
        S_EFIS2_MINSRESET,
        E_EFIS2_MINIMUMS,
        E_EFIS2_BARO,
        /// <summary>
        /// The I_MCP members do not follow the S_MCP order above (I_MCP_AT precedes I_MCP_N1,
        /// I_MCP_VNAV is last), so no fixed offset maps one group to the other.
        /// </summary>
        I_MCP_AT,
        I_MCP_N1,
        I_MCP_SPEED,
        I_MCP_LEVEL_CHANGE,
        I_MCP_HDG_SEL,
        I_MCP_LNAV,
        I_MCP_VORLOC,
        I_MCP_APP,
        I_MCP_ALT_HOLD,
        I_MCP_VS,
        I_MCP_CMDA,
        I_MCP_CMDB,
        I_MCP_CWSA,
        I_MCP_CWSB,
        I_MCP_FCCA,
        I_MCP_FCCB,
        I_MCP_VNAV,
        G_MCP_PITCH_CMD,
        G_MCP_PITCH_CWS,
        G_MCP_ROLL_CMD,
        G_MCP_ROLL_CWS,
        S_YOKE_AP_DISCONNECT,
        S_TQ_STAB_CUTOUT_MAIN,
        S_TQ_STAB_CUTOUT_AUTOPILOT,
        S_PEDESTAL_STAB_TRIM_OVERRIDE,
        E_MCP_SPEED_ENCODER,
        E_MCP_VS_ENCODER,
        /// <summary>
        /// N_THROTTLE_LEFT and N_THROTTLE_RIGHT are 106 and 107; the trailing comma lets a member
        /// be appended without editing this line.
        /// </summary>
        N_THROTTLE_LEFT,
        N_THROTTLE_RIGHT,
    }

    /// <summary>
    /// Off is first, so it is 0, and an unset field of this type reads as Off.
    /// </summary>
    internal enum MultiNavDisplayMode
    {
        Off,
        Normal,
        Error,
        LightTest,
    }

    /// <summary>
    /// Off is 0 here too, and Hdg, the thirteenth member, is 12.
    /// </summary>
    internal enum IRSDisplayMode
    {
        Off,
        Test,
        LightTest,
        Tk,
        Gs,
        W,
        E,
        N,
        S,
        H,
        Wind,
        Sts,
        Hdg,
    }

    /// <summary>
    /// Off is 0, and TestFail and TestPass are 3 and 4.
    /// </summary>
    internal enum RadioDisplayMode
    {
        Off,
        Normal,
        LightTest,
        TestFail,
        TestPass,
    }
}
