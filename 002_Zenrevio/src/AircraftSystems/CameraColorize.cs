/*
 * Camera colour rendering modes numbered 0 to 6 in declaration order, so reordering members
 * changes their numeric values.
 */
namespace AircraftSystems
{
    internal enum CameraColorize
    {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT
    }
}
