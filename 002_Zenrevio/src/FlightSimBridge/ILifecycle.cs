/*
 * Paired Start and Stop operations for components with a run lifetime.
 */
namespace FlightSimBridge;

public interface ILifecycle {
  void Start();
  void Stop();
}
