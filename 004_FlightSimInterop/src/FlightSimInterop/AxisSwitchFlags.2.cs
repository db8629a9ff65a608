/*
 * Gives each axis switch option its own bit, from 1 to 128, so options combine with bitwise OR.
 */
namespace FlightSimInterop
{
    /// <summary>
    /// Without the Flags attribute, a combined value such as aoSWITCH_LIMIT_N | aoSWITCH_HOME,
    /// which is 5, prints as the number 5 rather than as names.
    /// </summary>
    internal enum AxisSwitchFlags
    {
        aoSWITCH_LIMIT_N = 1,
        aoSWITCH_LIMIT_P = 2,
        aoSWITCH_HOME = 4,
        aoSWITCH_COMBINED_LN_H = 8,
        aoSWITCH_COMBINED_LP_H = 16,
        aoSWITCH_INVERT_LIMIT_N = 32,
        aoSWITCH_INVERT_LIMIT_P = 64,
        aoSWITCH_INVERT_HOME = 128,
    }
}
