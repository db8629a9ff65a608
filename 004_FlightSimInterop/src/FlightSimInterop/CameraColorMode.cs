/*
 * Seven camera colorize modes numbered from zero in declared order, so reordering the members
 * changes the integer each one stands for.
 */
namespace FlightSimInterop
{
    internal enum CameraColorMode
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
