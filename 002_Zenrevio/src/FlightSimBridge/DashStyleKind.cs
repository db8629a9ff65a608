/*
 * Dash styles numbered implicitly from Solid at 0 to Custom at 5.
 */
namespace FlightSimBridge;

public enum DashStyleKind
{
  Solid,
  Dash,
  Dot,
  DashDot,
  DashDotDot,
  Custom
}
