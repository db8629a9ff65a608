/*
 * Brush fill styles; None is zero, so a default-initialized value has no fill.
 */
namespace FlightSimBridge;

public enum BrushStyle
{
  None = 0,
  Solid = 1,
  Hatch = 2,
  Texture = 3
}
