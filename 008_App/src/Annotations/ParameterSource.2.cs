/*
 * Places a request parameter can go; Cookie is zero, the default.
 */
namespace Annotations {
    internal enum ParameterSource {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString,
        QueryStringWithoutEncode,
    }
}
