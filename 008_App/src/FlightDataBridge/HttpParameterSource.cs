/*
 * Where an HTTP parameter is placed in the request. The query string has both an encoded variant
 * and a variant without encoding.
 */
using System.IO.Compression;
using System.Net;

namespace FlightDataBridge {
    internal enum HttpParameterSource {
        Cookie = 0,

        GetOrPost = 1,

        UrlSegment = 2,

        HttpHeader = 3,

        RequestBody = 4,

        QueryString = 5,

        QueryStringWithoutEncode = 6
    }
}
