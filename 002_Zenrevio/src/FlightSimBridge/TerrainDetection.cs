/*
 * Three detection results, none, terrain or object, valued 0 to 2.
 */
namespace FlightSimBridge
{
	internal enum TerrainDetection
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}
}
