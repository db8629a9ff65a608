/*
 * Three extension levels with implicit values: Pure 0, then 1 and 2.
 */
namespace FlightSimBridge;

public enum ExtensionLevel {
  Pure,

  FSExtended,

  GalbeRiaExtended,
}
