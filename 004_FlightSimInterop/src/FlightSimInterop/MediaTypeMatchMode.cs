/*
 * How a media type match was found: none, writable type, Accept header forms, mapping or request
 * type.
 */
namespace FlightSimInterop {
  internal enum MediaTypeMatchMode : int {
    None = 0,
    MatchOnCanWriteType = 1,
    MatchOnRequestAcceptHeaderLiteral = 2,
    MatchOnRequestAcceptHeaderSubtypeMediaRange = 3,
    MatchOnRequestAcceptHeaderAllMediaRange = 4,
    MatchOnRequestWithMediaTypeMapping = 5,
    MatchOnRequestMediaType = 6,
  }
}
