/*
 * Colour treatments a camera view can apply, numbered implicitly in declaration order.
 */
namespace Dispatch
{
    internal enum CameraColorizeMode
    {
        /// <summary>
        /// Values run from 0 for NORMAL to 6 for WHITE_GREEN_HOT, so inserting or reordering
        /// members renumbers every later one.
        /// </summary>
        SIMCONNECT_CAMERA_COLORIZE_NORMAL,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT
    }
}
