/*
 * Axis option values; each is a distinct bit, so they can be combined.
 */
namespace FlightSimInterop {
  internal enum AxisOptions : int {
    aoENABLED = 1,
    aoINVERTED = 2,
    aoINTERNAL_PLANNER = 4,
    aoPOSITION_MODE = 8,
    aoINVERTED_HOME = 16,
    aoSOFT_LIMIT_ENABLED = 32,
    aoENABLED_MASKED = 128,
  }
}
