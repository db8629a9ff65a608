/*
 * Detection result kinds where NONE is 0, so a zeroed value reads as nothing detected.
 */
namespace Annotations
{
	internal enum DetectedKind
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}
}
