/*
 * Lists seven camera colorizing modes, from normal through grayscale, greenscale and the hot
 * variants.
 */
namespace FlightSimInterop
{
    /// <summary>
    /// Values run 0 to 6 without gaps, so any int in that range casts straight to a mode.
    /// </summary>
    internal enum CameraColorize
    {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL = 0,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE = 1,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE = 2,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT = 3,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT = 4,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT = 5,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT = 6,
    }
}
