/*
 * Turns each NavModeEnum value into the short upper-case text shown for that mode, through one
 * switch in a static method. The class keeps no state, so the method can be called from anywhere
 * without setup.
 */
using ObdeTro;

namespace ObdeTro
{
    class NavMode
    {

        /// <summary>
        /// The text does not always follow the enum name: FMS_SPEED gives "FMC SPD", HEADING gives
        /// "HDG SEL" and TOGA gives "TO/GA". Callers comparing strings must use these texts, not
        /// the member names.
        /// </summary>
        public static string NavModeString(NavModeEnum mode)
        {
            switch (mode)
            {
                case NavModeEnum.ALTACQ:
                    return "ALT ACQ";
                case NavModeEnum.ALTHOLD:
                    return "ALT HOLD";
                case NavModeEnum.ARM:
                    return "ARM";
                case NavModeEnum.FLARE:
                    return "FLARE";
                case NavModeEnum.FMS_SPEED:
                    return "FMC SPD";
                case NavModeEnum.GLIDESLOPE:
                    return "G/S";
                case NavModeEnum.HEADING:
                    return "HDG SEL";
                case NavModeEnum.MCP_SPEED:
                    return "MCP SPD";
                case NavModeEnum.LNAV:
                    return "LNAV";
                case NavModeEnum.N1:
                    return "N1";
                // GARed and GA share "G/A", so the returned text cannot tell the two modes apart.
                case NavModeEnum.GARed:
                case NavModeEnum.GA:
                    return "G/A";
                case NavModeEnum.RETARD:
                    return "RETARD";
                case NavModeEnum.TOGA:
                    return "TO/GA";
                case NavModeEnum.THROTTLE_HOLD:
                    return "THR HLD";
                case NavModeEnum.VERTICAL_SPEED:
                    return "V/S";
                case NavModeEnum.VNAV:
                    return "VNAV";
                case NavModeEnum.VNAV_SPEED:
                    return "VNAV SPD";
                case NavModeEnum.VNAV_PATH:
                    return "VNAV PTH";
                case NavModeEnum.VNAV_ALT:
                    return "VNAV ALT";
                case NavModeEnum.VORLOC:
                    return "VOR/LOC";
                case NavModeEnum.GLIDEPATH:
                    return "G/P";
                case NavModeEnum.FAC:
                    return "FAC";
                case NavModeEnum.BACKCOURSE:
                    return "B/CRS";
                // NONE and any value not listed, including an integer cast to NavModeEnum with no
                // name, return the empty string and never null, so callers can display the result
                // directly.
                case NavModeEnum.NONE:
                    return "";
                default:
                    return "";
            }
        }
    }
}
