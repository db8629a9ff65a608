/// <summary>
/// Content-type match outcomes; None (0) is the value before any match.
/// </summary>
enum ContentTypeMatchRule
{
    None,
    MatchOnCanWriteType,
    MatchOnRequestAcceptHeaderLiteral,
    MatchOnRequestAcceptHeaderSubtypeMediaRange,
    MatchOnRequestAcceptHeaderAllMediaRange,
    MatchOnRequestWithMediaTypeMapping,
    MatchOnRequestMediaType
}
