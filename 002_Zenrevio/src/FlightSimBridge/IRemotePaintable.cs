/*
 * Contract for painting onto a supplied GraphicsContext through RemotePaint.
 */
namespace FlightSimBridge;

internal interface IRemotePaintable {
  void RemotePaint(GraphicsContext graphics);
}
