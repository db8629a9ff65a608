namespace FlightSimBridge;

/// <summary>
/// Interface allowing a caller to obtain status information for a component.
/// </summary>
public interface IStatusProvider2 {

  /// <summary>
  /// Indicates whether this implementation has status information.
  /// </summary>
  /// <returns></returns>
  bool HasStatus();

  /// <summary>
  /// Gets the status text describing a component.
  /// </summary>
  /// <returns></returns>
  string GetStatusText();
}
