/*
 * Read-only readiness flag and integer priority exposed by a source.
 */
namespace FlightSimInterop {
  internal interface IStatusSource {
    bool IsReady {
      get;
    }
    int Priority {
      get;
    }
  }
}
