/*
 * Public cockpit panel categories, numbered consecutively from 0 (Switches) to 12
 * (CircuitBreakers).
 */
namespace FlightSimBridge;

public enum CockpitPanelType {
  Switches = 0,

  SwitchMCP = 1,

  Indicators = 2,

  IndicatorMCP = 3,

  Gauges = 4,

  Displays = 5,

  Gates = 6,

  Numerical = 7,

  Audio = 8,

  Analog = 9,

  Encoders = 10,

  Levers = 11,

  CircuitBreakers = 12,
}
