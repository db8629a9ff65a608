/*
 * Single-method contract for objects that can be asked to Refresh.
 */
namespace FlightSimBridge;

public interface IRefreshable {
  void Refresh();
}
