/*
 * Line marker styles; None is zero, so the default draws no marker.
 */
namespace FlightSimBridge;

public enum MarkerStyle
{
  None = 0,
  Path = 1,
  AdjustableArrow = 2
}
