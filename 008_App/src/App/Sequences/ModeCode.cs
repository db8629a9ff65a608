/*
 * Landing mode codes built from hex digits. The high half is 0x0001 for IFR, 0x0002 for VFR full
 * stop and 0x0004 for touch-and-go. Each later step sets one more digit, for example 0x00010001 to
 * 0x00010011.
 */
namespace App.Sequences
{
    internal enum ModeCode
    {
        NONE = 0x00000000,
        IFR_EXPECTING_APPROACH = 0x00010001,
        IFR_CLEARED_FOR_APPROACH = 0x00010011,
        IFR_CLEARED_TO_LAND = 0x00010111,
        VFR_FULL_STOP_REQUEST = 0x00020000,
        VFR_FULL_STOP_FLYING_PATTERN = 0x00021000,
        VFR_FULL_STOP_CLEARED_TO_LAND = 0x00021100,
        VFR_TOUCH_AND_GO_REQUEST = 0x00040000,
        VFR_TOUCH_AND_GO_FLYING_PATTERN = 0x00041000,
        VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 0x00041100,
    }
}
