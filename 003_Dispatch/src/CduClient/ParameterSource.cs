/*
 * Seven request parameter placements, from Cookie at zero to an unencoded query string.
 */
using CduClient;

namespace CduClient;

internal enum ParameterSource
{
	Cookie,
	GetOrPost,
	UrlSegment,
	HttpHeader,
	RequestBody,
	QueryString,
	QueryStringWithoutEncode
}
