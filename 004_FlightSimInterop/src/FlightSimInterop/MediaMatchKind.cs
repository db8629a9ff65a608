/*
 * Media match kinds, numbered implicitly from None at 0 to MatchOnRequestMediaType at 6.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum MediaMatchKind
    {
        None,
        MatchOnCanWriteType,
        MatchOnRequestAcceptHeaderLiteral,
        MatchOnRequestAcceptHeaderSubtypeMediaRange,
        MatchOnRequestAcceptHeaderAllMediaRange,
        MatchOnRequestWithMediaTypeMapping,
        MatchOnRequestMediaType
    }
}
