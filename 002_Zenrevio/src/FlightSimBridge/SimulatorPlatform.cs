/*
 * Simulator platforms with explicit codes; MSFS is zero, so the default.
 */
namespace FlightSimBridge;

public enum SimulatorPlatform
{
  MSFS = 0,
  XPlane = 1,
  Embedded = 2,
  SimConnect = 3
}
