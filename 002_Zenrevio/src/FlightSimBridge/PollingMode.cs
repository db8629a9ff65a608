/*
 * Polling modes; Disabled is zero, so polling is off by default.
 */
namespace FlightSimBridge;

public enum PollingMode
{
  Disabled,
  Once,
  Continuous
}
