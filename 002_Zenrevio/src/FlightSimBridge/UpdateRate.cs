/*
 * Update rates running from NEVER (0) through ONCE and per-frame rates to SECOND.
 */
namespace FlightSimBridge;

public enum UpdateRate {
  NEVER = 0,
  ONCE = 1,
  VISUAL_FRAME = 2,
  SIM_FRAME = 3,
  SECOND = 4,
}
