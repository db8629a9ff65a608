/*
 * Detection result as zero to two: nothing, terrain or an object.
 */
namespace FlightSimInterop {
  internal enum DetectionType : int {
    SIMCONNECT_DETECTED_NONE = 0,
    SIMCONNECT_DETECTED_TERRAIN = 1,
    SIMCONNECT_DETECTED_OBJECT = 2,
  }
}
