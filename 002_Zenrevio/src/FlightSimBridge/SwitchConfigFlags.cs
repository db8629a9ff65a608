namespace FlightSimBridge;

/// <summary>
/// Each switch bit is separate, so several can be combined.
/// </summary>
internal enum SwitchConfigFlags
{
  // Switch bitfield bit definitions
  aoSWITCH_LIMIT_N = 1 << 0, // There is a switch at the negative limit.
  aoSWITCH_LIMIT_P = 1 << 1, // There is a switch at the positive limit.
  aoSWITCH_HOME = 1 << 2, // There is a home switch.

  aoSWITCH_COMBINED_LN_H = 1 << 3, // There is a combined limit-negative / home switch.
  aoSWITCH_COMBINED_LP_H = 1 << 4, // There is a combined limit-positive / home switch.

  aoSWITCH_INVERT_LIMIT_N = 1 << 5, // Invert the sensing of the negative limit switch.
  aoSWITCH_INVERT_LIMIT_P = 1 << 6, // Invert the sensing of the positive limit switch.
  aoSWITCH_INVERT_HOME = 1 << 7, // Invert the sensing of the home switch.
}
