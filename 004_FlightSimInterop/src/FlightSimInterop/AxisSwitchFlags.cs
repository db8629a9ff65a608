/*
 * Gives each axis switch setting its own bit, 0x01 through 0x80, so several settings combine into
 * one value with bitwise OR.
 */
namespace FlightSimInterop
{
    internal enum AxisSwitchFlags
    {
        aoSWITCH_LIMIT_N = 0x00000001,
        aoSWITCH_LIMIT_P = 0x00000002,
        aoSWITCH_HOME = 0x00000004,
        aoSWITCH_COMBINED_LN_H = 0x00000008,
        aoSWITCH_COMBINED_LP_H = 0x00000010,
        aoSWITCH_INVERT_LIMIT_N = 0x00000020,
        aoSWITCH_INVERT_LIMIT_P = 0x00000040,
        aoSWITCH_INVERT_HOME = 0x00000080
    }
}
