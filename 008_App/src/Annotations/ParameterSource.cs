/*
 * Tells where a request parameter is placed, from cookie to query string; QueryStringWithoutEncode
 * is a query-string form without encoding.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Xml.Serialization;
using RestSharp.Authenticators;
using RestSharp.Deserializers;

namespace Annotations 
    {
    internal enum ParameterSource {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString,
        QueryStringWithoutEncode
        }
    }
