/*
 * Builds HttpWebRequest objects in two styles: Create methods, one for each of eight HTTP verbs,
 * take a callback that configures a RequestBuilder and return a request, while Begin methods
 * return a RequestBuilder directly.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;
    using System.Net;

    internal interface IRequestFactory
    {
        HttpWebRequest CreateGetRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreatePostRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreatePutRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreateDeleteRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreateHeadRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreatePatchRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreateOptionsRequest(Action<RequestBuilder> configure);
        HttpWebRequest CreateTraceRequest(Action<RequestBuilder> configure);
        /// <summary>
        /// These two take the same configure callback, plus a body string or a path string.
        /// </summary>
        HttpWebRequest CreateRequestWithBody(Action<RequestBuilder> configure, string body);
        HttpWebRequest CreateRequestWithPath(Action<RequestBuilder> configure, string path);
        /// <summary>
        /// Begin methods take no callback; only the two Named ones take an argument, a name string.
        /// </summary>
        RequestBuilder BeginRequest();
        RequestBuilder BeginUpload();
        RequestBuilder BeginDownload();
        RequestBuilder BeginStream();
        RequestBuilder BeginBatch();
        RequestBuilder BeginSession();
        RequestBuilder BeginQuery();
        RequestBuilder BeginCommand();
        RequestBuilder BeginNamedRequest(string name);
        RequestBuilder BeginNamedQuery(string name);
    }
}
