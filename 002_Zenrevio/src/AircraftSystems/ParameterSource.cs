/*
 * Where a request parameter is placed: a cookie, the URL, a header, the body or the query string.
 */
namespace AircraftSystems
{
	internal enum ParameterSource
	{
		Cookie = 0,
		GetOrPost = 1,
		UrlSegment = 2,
		HttpHeader = 3,
		RequestBody = 4,
		QueryString = 5,
		QueryStringWithoutEncode = 6
	}
}
