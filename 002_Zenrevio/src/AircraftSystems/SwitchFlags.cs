/*
 * Switch option bits from 1 to 128, each distinct, so several can combine by OR into one
 * byte-sized mask.
 */
namespace AircraftSystems {
    internal enum SwitchFlags : int {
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
