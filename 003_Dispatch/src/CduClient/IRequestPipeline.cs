/*
 * Joins the formatter and request-option roles and adds serializing a CookieItem to a string.
 */
using RestSharp;

namespace CduClient
{
    internal interface IRequestPipeline : IValueFormatter, IRequestOptions
    {
        string Serialize(CookieItem item);
    }
}
