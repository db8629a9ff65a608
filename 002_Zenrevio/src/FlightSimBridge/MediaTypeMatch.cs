namespace FlightSimBridge;

/// <summary>
/// Numeric values rank how a formatter matched a request. None acts as the fallback that picks the
/// first formatter when no other match applies.
/// </summary>
internal enum MediaTypeMatch {

  /// <summary>
  /// If there are no other matches on the request, "match" the first formatter.
  /// </summary>
  None = 0,

  /// <summary>
  /// Match media type that can be written by the formatter.
  /// </summary>
  MatchOnCanWriteType = 1,
  /// <summary>
  /// Match On Accept Header Literal
  /// </summary>
  MatchOnRequestAcceptHeaderLiteral = 2,
  /// <summary>
  /// Match On Accept Header subtype media range
  /// </summary>
  MatchOnRequestAcceptHeaderSubtypeMediaRange = 3,
  /// <summary>
  /// Match On Accept Header for All media ranges
  /// </summary>
  MatchOnRequestAcceptHeaderAllMediaRange = 4,
  /// <summary>
  /// Match on Request Media Type Mapping
  /// </summary>
  MatchOnRequestWithMediaTypeMapping = 5,
  /// <summary>
  /// Match On Request Media Type
  /// </summary>
  MatchOnRequestMediaType = 6
}
