/*
 * Where a request parameter goes, from a cookie to a query string without encoding.
 */
namespace App.Sequences
{
    internal enum ParameterType
    {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString,
        QueryStringWithoutEncode,
    }
}
