/*
 * Three modes: Error (0, the default value), Ignore (1) and Serialize (2).
 */
namespace FlightSimBridge;

public enum UnsupportedValueMode {
  Error = 0,

  Ignore = 1,

  Serialize = 2,
}
