/*
 * Seven parameter sources; Cookie, at 0, is the default value.
 */
namespace App.Serialization
{
    enum ParameterSource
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
