/*
 * Seven places a request parameter can be sent, numbered 0 to 6.
 */
namespace FlightSimBridge;

internal enum ParameterSource
{
  Cookie = 0,
  GetOrPost = 1,
  UrlSegment = 2,
  HttpHeader = 3,
  RequestBody = 4,
  QueryString = 5,
  QueryStringWithoutEncode = 6,
}
