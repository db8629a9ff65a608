/*
 * Result of a task, completed or failed, with COMPLETED as the zero default.
 */
namespace FlightDataBridge {
    internal enum TaskOutcome {
        COMPLETED,
        FAILED
    }
}
