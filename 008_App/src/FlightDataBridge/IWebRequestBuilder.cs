/*
 * Fluent builder for an HTTP request. Each add, update and set method returns the builder, so
 * calls chain, and Reset returns void and ends a chain. Files, bodies, cookies, parameters and
 * headers each have their own entry points, and parameters have matching Add and Update forms with
 * the same shapes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace FlightDataBridge {
    internal interface IWebRequestBuilder {
        IWebRequestBuilder AddFile(string name, string path, string contentType = null);

        IWebRequestBuilder AddFileBytes(string name, byte[] bytes, string fileName, string contentType = null);

        /// <summary>
        /// contentLength is passed on its own because the length of the writer's output is unknown
        /// until the writer runs.
        /// </summary>
        IWebRequestBuilder AddFileStream(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);

        /// <summary>
        /// This is the only file method whose content type has a non-null default,
        /// application/x-gzip.
        /// </summary>
        IWebRequestBuilder AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        IWebRequestBuilder AddBody(object body, string xmlNamespace);

        IWebRequestBuilder AddBodyObject(object body);

        IWebRequestBuilder AddField(object value);

        IWebRequestBuilder AddXmlBody(object body);

        IWebRequestBuilder AddXmlBody(object body, string xmlNamespace);

        /// <summary>
        /// params lets callers list zero or more property names after the value.
        /// </summary>
        IWebRequestBuilder AddCookie(object value, params string[] includedProperties);

        IWebRequestBuilder AddCookieValue(object value);

        IWebRequestBuilder AddParameter(HttpParameter parameter);

        IWebRequestBuilder AddParameterValue(string name, object value);
        /// <summary>
        /// source picks the placement from HttpParameterSource, for example
        /// QueryStringWithoutEncode to skip encoding.
        /// </summary>
        IWebRequestBuilder AddParameterSource(string name, object value, HttpParameterSource source);
        IWebRequestBuilder AddParameterSourceNamed(string name, object value, string contentType, HttpParameterSource source);

        /// <summary>
        /// Update overloads mirror the Add overloads one for one.
        /// </summary>
        IWebRequestBuilder UpdateParameter(HttpParameter parameter);

        IWebRequestBuilder UpdateParameterValue(string name, object value);
        IWebRequestBuilder UpdateParameterSource(string name, object value, HttpParameterSource source);
        IWebRequestBuilder UpdateParameterSourceNamed(string name, object value, string contentType, HttpParameterSource source);

        IWebRequestBuilder AddHeaderValue(string name, string value);

        IWebRequestBuilder AddCustomHeader(string name, string value);

        IWebRequestBuilder SetAcceptHeader(string name, string value);

        IWebRequestBuilder SetUserAgent(string name, string value);
        /// <summary>
        /// Same as SetUserAgent, plus an encode flag.
        /// </summary>
        IWebRequestBuilder SetUserAgentOptional(string name, string value, bool encode);

        /// <summary>
        /// DecompressionMethods is a flags type, so methods combine, for example GZip | Deflate.
        /// </summary>
        IWebRequestBuilder SetDecompression(DecompressionMethods methods);
        void Reset();
    }
}
