/*
 * Lists camera colorization modes by fixed integer value, from normal at 0 through grayscale and
 * greenscale to four hot-contrast variants ending at 6.
 */
namespace FlightDataBridge;

internal enum CameraColorMode
{
	SIMCONNECT_CAMERA_COLORIZE_NORMAL = 0,
	SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE = 1,
	SIMCONNECT_CAMERA_COLORIZE_GREENSCALE = 2,
	SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT = 3,
	SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT = 4,
	SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT = 5,
	SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT = 6
}
