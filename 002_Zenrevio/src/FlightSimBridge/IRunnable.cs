/*
 * Parameterless Execute contract for work that can be run on demand.
 */
namespace FlightSimBridge;

public interface IRunnable {
  void Execute();
}
