/*
 * Three detection results: none (0), terrain (1) or an object (2).
 */
namespace FlightSimInterop
{
	internal enum DetectedObjectType
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}
}
