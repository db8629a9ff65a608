/*
 * Places a request parameter can go, from Cookie (0) to QueryStringWithoutEncode (6).
 */
namespace FlightSimInterop
{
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
}
