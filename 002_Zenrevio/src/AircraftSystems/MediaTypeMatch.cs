/*
 * Seven match kinds valued 0 to 6; None is zero and MatchOnRequestMediaType is 6.
 */
namespace AircraftSystems
{
	internal enum MediaTypeMatch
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
