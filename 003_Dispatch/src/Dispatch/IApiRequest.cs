/*
 * Describes a chainable request builder: every member except Reset returns IApiRequest, so calls
 * such as AddHeader followed by AddQueryParameter can run in one expression. Parameters are given
 * by name, with an optional content type, and the typed overloads tag each one with a
 * RequestParameterKind. Settings, query parameters and typed parameters each come in Add and Set
 * forms.
 */
using System;
using System.IO;
using System.Net;

namespace Dispatch
{
    internal interface IApiRequest
    {
        IApiRequest AddParameter(string name, string path, string contentType = null);
        IApiRequest AddFile(string name, byte[] bytes, string fileName, string contentType = null);
        /// <summary>
        /// Content comes from the writer callback rather than a byte array, so its size is passed
        /// separately in contentLength.
        /// </summary>
        IApiRequest AddStreamFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
        /// <summary>
        /// Unlike the other file members, contentType defaults to application/x-gzip rather than
        /// null.
        /// </summary>
        IApiRequest AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        IApiRequest AddBody(object body, string xmlNamespace);
        IApiRequest AddBody(object body);
        IApiRequest AddDefaultHeader(object obj);
        IApiRequest AddUrlSegment(object obj);
        IApiRequest AddUrlSegment(object obj, string name);
        IApiRequest SelectFields(object obj, params string[] includedProperties);
        IApiRequest SelectFields(object obj);
        IApiRequest AddSettings(IApiCookie cookie);
        IApiRequest AddQueryParameter(string name, object value);
        IApiRequest AddTypedParameter(string name, object value, RequestParameterKind kind);
        IApiRequest AddTypedParameter(string name, object value, string contentType, RequestParameterKind kind);
        IApiRequest SetSettings(IApiCookie cookie);
        IApiRequest SetQueryParameter(string name, object value);
        IApiRequest SetTypedParameter(string name, object value, RequestParameterKind kind);
        IApiRequest SetTypedParameter(string name, object value, string contentType, RequestParameterKind kind);
        IApiRequest AddHeader(string name, string value);
        IApiRequest AddCookie(string name, string value);
        IApiRequest AddRouteValue(string name, string value);
        IApiRequest SetDownloadPath(string name, string value);
        IApiRequest SetDownloadPath(string name, string value, bool encode);
        IApiRequest SetDecompression(DecompressionMethods methods);
        /// <summary>
        /// The only member returning void, so it ends a call chain.
        /// </summary>
        void Reset();
    }
}
