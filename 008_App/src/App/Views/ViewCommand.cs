/*
 * Fifty-one camera and view commands numbered 0 to 50 with no gaps. Members are sorted
 * alphabetically, and each group shares a name prefix, so the numbers follow the names rather than
 * any grouping by function. Adding a member in the middle would shift the number of every member
 * after it, which affects any code that relies on those numbers as ints.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum ViewCommand {
        
        /// <summary>
        /// The ChaseView group covers 0 to 4.
        /// </summary>
        ChaseViewDistanceAdd = 0,
        
        ChaseViewDistanceSub = 1,
        
        ChaseViewNext = 2,
        
        ChaseViewPrev = 3,
        
        ChaseViewToggle = 4,
        
        /// <summary>
        /// The Eyepoint group covers 5 to 11.
        /// </summary>
        EyepointBack = 5,
        
        EyepointDown = 6,
        
        EyepointForward = 7,
        
        EyepointLeft = 8,
        
        EyepointReset = 9,
        
        EyepointRight = 10,
        
        EyepointUp = 11,
        
        /// <summary>
        /// The Pan group covers 12 to 23.
        /// </summary>
        PanDown = 12,
        
        PanLeft = 13,
        
        PanLeftDown = 14,
        
        PanLeftUp = 15,
        
        PanReset = 16,
        
        PanResetCockpit = 17,
        
        PanRight = 18,
        
        PanRightDown = 19,
        
        PanRightUp = 20,
        
        PanTiltLeft = 21,
        
        PanTiltRight = 22,
        
        PanUp = 23,
        
        /// <summary>
        /// The View group covers 24 to 46.
        /// </summary>
        ViewCockpitForward = 24,
        
        ViewDown = 25,
        
        ViewForward = 26,
        
        ViewForwardLeft = 27,
        
        ViewForwardLeftUp = 28,
        
        ViewForwardRight = 29,
        
        ViewForwardRightUp = 30,
        
        ViewForwardUp = 31,
        
        ViewLeft = 32,
        
        ViewLeftUp = 33,
        
        ViewMode = 34,
        
        ViewModeRev = 35,
        
        ViewRear = 36,
        
        ViewRearLeft = 37,
        
        ViewRearLeftUp = 38,
        
        ViewRearRight = 39,
        
        ViewRearRightUp = 40,
        
        ViewRearUp = 41,
        
        ViewReset = 42,
        
        ViewRight = 43,
        
        ViewRightUp = 44,
        
        ViewUp = 45,
        
        ViewVirtualCockpitForward = 46,
        
        /// <summary>
        /// The Zoom group covers 47 to 50.
        /// </summary>
        ZoomIn = 47,
        
        ZoomMinus = 48,
        
        ZoomOut = 49,
        
        ZoomOutFine = 50,
    }
}
