/*
 * Lists where a request parameter is placed, such as a cookie, header, body or query string.
 */
namespace App.Pipeline
{
	internal enum ParameterKind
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
