/*
 * Fluent request builder: every method except Execute returns the builder, so files, bodies,
 * parameters, headers, cookies and form fields can be chained in one expression. Execute ends the
 * chain and returns nothing, so no result comes back through this interface.
 */
using System;
using System.IO;
using System.Net;

namespace FlightSimInterop {
  internal interface IHttpRequestBuilder {
    /// <summary>
    /// contentType defaults to null here and in the other AddFile overloads, so a caller may leave
    /// the type unset.
    /// </summary>
    IHttpRequestBuilder AddFile(string name, string path, string contentType = null);
    IHttpRequestBuilder AddFile(string name, byte[] bytes, string fileName, string contentType = null);
    /// <summary>
    /// The writer callback fills a stream, so the size cannot be read from it up front and is
    /// passed as contentLength.
    /// </summary>
    IHttpRequestBuilder AddFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
    /// <summary>
    /// Unlike AddFile, the content type defaults to application/x-gzip rather than null.
    /// </summary>
    IHttpRequestBuilder AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
    IHttpRequestBuilder AddBody(object body, string xmlNamespace);
    IHttpRequestBuilder AddBody(object body);
    IHttpRequestBuilder UseJsonBody(object body);
    IHttpRequestBuilder AddXmlBody(object body);
    IHttpRequestBuilder AddXmlBody(object body, string xmlNamespace);
    IHttpRequestBuilder AddParameters(object source, params string[] includedProperties);
    IHttpRequestBuilder AddParameters(object source);
    /// <summary>
    /// The Add and Set overloads mirror each other: a CookieEntry, or a name and value with an
    /// optional content type and location.
    /// </summary>
    IHttpRequestBuilder AddParameter(CookieEntry parameter);
    IHttpRequestBuilder AddParameter(string name, object value);
    IHttpRequestBuilder AddParameter(string name, object value, ParameterLocation location);
    IHttpRequestBuilder AddParameter(string name, object value, string contentType, ParameterLocation location);
    IHttpRequestBuilder SetParameter(CookieEntry parameter);
    IHttpRequestBuilder SetParameter(string name, object value);
    IHttpRequestBuilder SetParameter(string name, object value, ParameterLocation location);
    IHttpRequestBuilder SetParameter(string name, object value, string contentType, ParameterLocation location);
    IHttpRequestBuilder AddHeader(string name, string value);
    IHttpRequestBuilder AddCookie(string name, string value);
    IHttpRequestBuilder AddFormField(string name, string value);
    IHttpRequestBuilder SetHeader(string name, string value);
    IHttpRequestBuilder SetHeader(string name, string value, bool encode);
    IHttpRequestBuilder SetAutomaticDecompression(DecompressionMethods methods);
    void Execute();
  }
}
