/*
 * Camera and view commands numbered implicitly in declaration order, which is alphabetical, from
 * ChaseViewDistanceAdd at 0 to ZoomOutFine at 50.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum CameraCommand
    {
        /// <summary>
        /// Adding, removing or reordering a name changes the number of every name after it, so a
        /// numeric value that was stored or sent earlier would then map to a different command.
        /// </summary>
        ChaseViewDistanceAdd,
        ChaseViewDistanceSub,
        ChaseViewNext,
        ChaseViewPrev,
        ChaseViewToggle,
        EyepointBack,
        EyepointDown,
        EyepointForward,
        EyepointLeft,
        EyepointReset,
        EyepointRight,
        EyepointUp,
        PanDown,
        PanLeft,
        PanLeftDown,
        PanLeftUp,
        PanReset,
        PanResetCockpit,
        PanRight,
        PanRightDown,
        PanRightUp,
        PanTiltLeft,
        PanTiltRight,
        PanUp,
        ViewCockpitForward,
        ViewDown,
        ViewForward,
        ViewForwardLeft,
        ViewForwardLeftUp,
        ViewForwardRight,
        ViewForwardRightUp,
        ViewForwardUp,
        ViewLeft,
        ViewLeftUp,
        ViewMode,
        ViewModeRev,
        ViewRear,
        ViewRearLeft,
        ViewRearLeftUp,
        ViewRearRight,
        ViewRearRightUp,
        ViewRearUp,
        ViewReset,
        ViewRight,
        ViewRightUp,
        ViewUp,
        ViewVirtualCockpitForward,
        ZoomIn,
        ZoomMinus,
        ZoomOut,
        ZoomOutFine
    }
}
