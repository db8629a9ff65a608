/*
 * Clearance states with sparse values rather than consecutive ones, so only the exact listed
 * numbers have names. Any other cast integer stays unnamed, and NONE, at zero, is the default.
 */
namespace Annotations {
    internal enum ClearanceState {
        NONE = 0,
        IFR_EXPECTING_APPROACH = 65537,
        IFR_CLEARED_FOR_APPROACH = 65553,
        IFR_CLEARED_TO_LAND = 65809,
        VFR_FULL_STOP_REQUEST = 131072,
        VFR_FULL_STOP_FLYING_PATTERN = 135168,
        VFR_FULL_STOP_CLEARED_TO_LAND = 135424,
        VFR_TOUCH_AND_GO_REQUEST = 262144,
        VFR_TOUCH_AND_GO_FLYING_PATTERN = 266240,
        VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 266496,
    }
}
