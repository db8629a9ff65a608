/*
 * HTTP request locations a parameter value is bound to, numbered from zero.
 */
namespace Aviation.Simulation
{
	internal enum BindingSource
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
