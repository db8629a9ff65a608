/*
 * Surface detection results numbered 0 to 2: none, terrain or object.
 */
namespace Dispatch
{
	internal enum SurfaceDetection
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}
}
