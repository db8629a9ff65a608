/*
 * Seven kinds passed to IApiRequest's typed parameter members; Cookie is zero.
 */
namespace Dispatch
{
    internal enum RequestParameterKind
    {
        Cookie = 0,
        GetOrPost = 1,
        UrlSegment = 2,
        HttpHeader = 3,
        RequestBody = 4,
        QueryString = 5,
        QueryStringWithoutEncode = 6,
    }
}
