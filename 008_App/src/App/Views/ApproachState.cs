/*
 * Lists approach stages for IFR and VFR traffic; each later stage keeps the previous stage's value
 * bits and sets one more.
 */
namespace App.Views
{
    internal enum ApproachState
    {
        NONE,
        /// <summary>
        /// IFR stages share bit 0x00010000, while VFR full-stop and touch-and-go use 0x00020000 and
        /// 0x00040000.
        /// </summary>
        IFR_EXPECTING_APPROACH = 0x00010001,
        IFR_CLEARED_FOR_APPROACH = 0x00010011,
        IFR_CLEARED_TO_LAND = 0x00010111,
        VFR_FULL_STOP_REQUEST = 0x00020000,
        VFR_FULL_STOP_FLYING_PATTERN = 0x00021000,
        VFR_FULL_STOP_CLEARED_TO_LAND = 0x00021100,
        VFR_TOUCH_AND_GO_REQUEST = 0x00040000,
        VFR_TOUCH_AND_GO_FLYING_PATTERN = 0x00041000,
        VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 0x00041100
    }
}
