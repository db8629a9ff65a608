/*
 * Declares a fluent contract for building one HTTP request: every configuring member returns
 * IHttpRequestBuilder so calls can be chained, while Send returns nothing and so ends the chain.
 * Members cover file, byte and stream uploads, request bodies, form-style fields, content items,
 * query, header and path values, cookie credentials and response decompression.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Dynamic;
using System.IO;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Resources;
namespace App.Sequences
{
    internal interface IHttpRequestBuilder
    {
        IHttpRequestBuilder UploadFile(string name, string filePath, string contentType = null);

        IHttpRequestBuilder UploadBytes(string name, byte[] data, string fileName, string contentType = null);

        /// <summary>
        /// Unlike UploadBytes, the content comes from a callback that writes into a Stream, so its
        /// size is passed separately as contentLength.
        /// </summary>
        IHttpRequestBuilder UploadStream(string name,
            Action<Stream> writeToStream, string fileName, long contentLength,
            string contentType = null);

        /// <summary>
        /// Its contentType defaults to a gzip media type, whereas the upload methods above default
        /// to null.
        /// </summary>
        IHttpRequestBuilder PutCompressed(string name, byte[] data, string fileName, string contentType = "application/x-gzip");
        IHttpRequestBuilder SetBody(object body, string contentType);
        IHttpRequestBuilder SetBody(object body);
        IHttpRequestBuilder SetJsonBody(object body);
        IHttpRequestBuilder SetEncodedBody(object body);

        IHttpRequestBuilder SetEncodedBody(object body, string contentEncoding);

        IHttpRequestBuilder AddFields(object body, params string[] headers);

        IHttpRequestBuilder AddFields(object body);

        IHttpRequestBuilder AddItem(CookieEntry data);
        IHttpRequestBuilder AddItem(string contentType, object data);
        IHttpRequestBuilder AddItem(string contentType, object data, ContentSerializer serializer);
        IHttpRequestBuilder AddItem(string contentType, object data, string contentEncoding, ContentSerializer serializer);

        /// <summary>
        /// The SetItem overloads take the same parameter lists as the AddItem overloads above.
        /// </summary>
        IHttpRequestBuilder SetItem(CookieEntry data);
        IHttpRequestBuilder SetItem(string contentType, object data);
        IHttpRequestBuilder SetItem(string contentType, object data, ContentSerializer serializer);
        IHttpRequestBuilder SetItem(string contentType, object data, string contentEncoding, ContentSerializer serializer);

        IHttpRequestBuilder WithQuery(string name, string value);
        IHttpRequestBuilder WithHeader(string name, string value);

        IHttpRequestBuilder WithPath(string name, string value);
        IHttpRequestBuilder WithCredentials(string cookieName, string cookieValue);
        IHttpRequestBuilder WithCredentials(string cookieName, string cookieValue, bool escape);

        /// <summary>
        /// DecompressionMethods is a flags enum, so several methods can be combined with a bitwise
        /// OR.
        /// </summary>
        IHttpRequestBuilder SetDecompression(System.Net.DecompressionMethods methods);
        void Send();
    }
}
