/*
 * Describes an HTTP response with its request, status, text and byte bodies, headers, cookies,
 * error and protocol version; nearly every member is settable.
 */
namespace FlightSimInterop
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    internal interface IHttpResponse
    {
        HttpRequestInfo Request { get; set; }

        string MediaType { get; set; }

        long ContentLength { get; set; }

        string Content { get; set; }

        string ReasonPhrase { get; set; }

        HttpStatusCode StatusCode { get; set; }

        bool IsSuccess { get; }

        string Charset { get; set; }

        byte[] Payload { get; set; }

        Uri RequestUri { get; set; }

        string Method { get; set; }

        /// <summary>
        /// Headers and Cookies have no setter, so callers fill the existing lists.
        /// </summary>
        IList<HttpHeader> Headers { get; }

        IList<HttpCookie> Cookies { get; }

        OperationResult Result { get; set; }

        string Server { get; set; }

        Exception Error { get; set; }

        Version ProtocolVersion { get; set; }
    }
}
