namespace FlightSimBridge;

/// <summary>
/// Specifies the DateTime format used when writing JSON text.
/// </summary>
public enum DateFormatMode {
  /// <summary>
  /// Dates are written in the ISO 8601 format, e.g. "2012-03-21T05:40Z".
  /// </summary>
  IsoDateFormat,

  /// <summary>
  /// Dates are written in the Microsoft JSON format, e.g. "\/Date(1198908717056)\/".
  /// </summary>
  MicrosoftDateFormat,
}
