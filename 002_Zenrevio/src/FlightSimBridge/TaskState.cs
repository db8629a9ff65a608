namespace FlightSimBridge;

/// <summary>
/// Specifies the current state of a task.
/// </summary>
internal enum TaskState {

  /// <summary>
  /// The task has been configured but has not yet been scheduled.
  /// </summary>
  Pending,

  /// <summary>
  /// The task completed execution successfully.
  /// </summary>
  Succeeded,

  /// <summary>
  /// The task encountered an unhandled exception.
  /// </summary>
  Faulted,

  /// <summary>
  /// Canceled
  /// </summary>
  Canceled,
}
