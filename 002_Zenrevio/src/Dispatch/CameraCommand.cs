/*
 * Names camera actions as integer values. They cover chase-view distance and cycling, eyepoint
 * moves, panning, fixed view directions, view mode stepping and zoom.
 */
namespace Dispatch
{
    public enum CameraCommand
    {
        /// <summary>
        /// Only this member has an explicit value. Each later one counts up by one in declaration
        /// order, so ChaseViewDistanceSub is 1 and ZoomOutFine is 50. Inserting or reordering
        /// members shifts every value after that point.
        /// </summary>
        ChaseViewDistanceAdd = 0,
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
