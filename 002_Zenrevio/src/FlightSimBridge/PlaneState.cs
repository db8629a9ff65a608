using System.Runtime.InteropServices;

namespace FlightSimBridge;

/// <summary>
/// Lightweight structure that reports the aircraft's position, altitude, vertical speed, heading and ground speed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PlaneState {
  /// <summary>
  /// Pack 1 together with six doubles gives a 48-byte record, and the field order must follow the
  /// data description order. Each attribute names the simulator variable to read and its unit;
  /// changing a unit changes the scale of the value returned.
  /// </summary>
  [DataDescription("Plane Latitude", "degrees")]
  public double Latitude;

  [DataDescription("Plane Longitude", "degrees")]
  public double Longitude;

  [DataDescription("Plane Altitude", "feet")]
  public double Altitude;

  [DataDescription("Vertical Speed", "feet per minute")]
  public double VerticalSpeed;

  [DataDescription("Plane heading Degrees true", "degrees")]
  public double Heading;

  [DataDescription("Ground velocity", "knots")]
  public double GroundSpeed;
}
