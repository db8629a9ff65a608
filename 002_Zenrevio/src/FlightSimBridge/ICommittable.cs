/*
 * Single-method contract that exposes a parameterless Commit operation to callers.
 */
namespace FlightSimBridge;

public interface ICommittable {
  void Commit();
}
