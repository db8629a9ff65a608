/*
 * Holds negative result codes, camera colorize modes, operation results, and two bit-flag enums
 * for VOR signals and object events.
 */
using System;

namespace FlightSimBridge
{
    /// <summary>
    /// Codes run without gaps from -80 down to -102, and each member's name ends in its magnitude.
    /// </summary>
    internal enum NegativeResultCode
    {
        NegativeCode80 = -80,
        NegativeCode81 = -81,
        NegativeCode82 = -82,
        NegativeCode83 = -83,
        NegativeCode84 = -84,
        NegativeCode85 = -85,
        NegativeCode86 = -86,
        NegativeCode87 = -87,
        NegativeCode88 = -88,
        NegativeCode89 = -89,
        NegativeCode90 = -90,
        NegativeCode91 = -91,
        NegativeCode92 = -92,
        NegativeCode93 = -93,
        NegativeCode94 = -94,
        NegativeCode95 = -95,
        NegativeCode96 = -96,
        NegativeCode97 = -97,
        NegativeCode98 = -98,
        NegativeCode99 = -99,
        NegativeCode100 = -100,
        NegativeCode101 = -101,
        NegativeCode102 = -102
    }

    /// <summary>
    /// Implicit values run from 0 to 6, so NORMAL is the default.
    /// </summary>
    internal enum CameraColorizeMode
    {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT
    }

    /// <summary>
    /// None is zero, so a result that was never set reads as None.
    /// </summary>
    internal enum OperationResult3
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }

    /// <summary>
    /// Single-bit values combine, so 0x5 means both a nav signal and a glide slope.
    /// </summary>
    [Flags]
    internal enum VorSignalFlags
    {
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL = 0x00000001,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER = 0x00000002,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = 0x00000004,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME = 0x00000008
    }

    /// <summary>
    /// CREATE combined with DESTROY gives 3, and a value of zero matches no named member.
    /// </summary>
    [Flags]
    internal enum ObjectEventFlags
    {
        CREATE = 0x00000001,
        DESTROY = 0x00000002,
        SIMULATE = 0x00000004,
        LOCATION_CHANGED = 0x00000008,
        EVENT = 0x00000010
    }
}
