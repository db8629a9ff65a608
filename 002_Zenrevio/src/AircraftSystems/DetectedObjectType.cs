/*
 * Three detection results valued 0 to 2; NONE is the zero default.
 */
namespace AircraftSystems
{
	internal enum DetectedObjectType
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}
}
