/*
 * Axis option values, each a distinct single bit ranging from 1 up to 128.
 */
namespace FlightSimBridge;

internal enum AxisOptions {
  aoENABLED = 1,
  aoINVERTED = 2,
  aoINTERNAL_PLANNER = 4,
  aoPOSITION_MODE = 8,
  aoINVERTED_HOME = 16,
  aoSOFT_LIMIT_ENABLED = 32,
  aoENABLED_MASKED = 128,
}
