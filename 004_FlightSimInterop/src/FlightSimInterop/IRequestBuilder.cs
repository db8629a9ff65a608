/*
 * Fluent HTTP request builder: every method except Execute returns IRequestBuilder, so files,
 * body, query, headers, URL segments, payloads and parameters can be chained, and Execute returns
 * nothing.
 */
using System;
using System.IO;
using System.Net;
namespace FlightSimInterop
{
	internal interface IRequestBuilder
	{
		/// <summary>
		/// The optional contentType defaults to null, which leaves the content type to the
		/// implementation.
		/// </summary>
		IRequestBuilder AddFile(string name, string path, string contentType = null);
		IRequestBuilder AddFile(string name, byte[] bytes, string fileName, string contentType = null);
		/// <summary>
		/// In this stream variant the caller's writer delegate produces the bytes, so the length is
		/// passed separately.
		/// </summary>
		IRequestBuilder AddFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
		/// <summary>
		/// This is the only file overload whose content type defaults to gzip rather than null.
		/// </summary>
		IRequestBuilder AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
		IRequestBuilder AddBody(object body, string format);
		IRequestBuilder AddBody(object body);
		IRequestBuilder AddQuery(object values);
		IRequestBuilder AddHeader(object values);
		IRequestBuilder AddHeader(object values, string name);
		IRequestBuilder AddSegments(object values, params string[] include);
		IRequestBuilder AddSegments(object values);
		IRequestBuilder SetPayload(HttpHeader header);
		IRequestBuilder SetPayload(string name, object value);
		IRequestBuilder SetPayload(string name, object value, RequestOptions options);
		IRequestBuilder SetPayload(string name, object value, string contentType, RequestOptions options);
		/// <summary>
		/// The SetRawPayload overloads mirror SetPayload one for one, with the same four parameter
		/// shapes.
		/// </summary>
		IRequestBuilder SetRawPayload(HttpHeader header);
		IRequestBuilder SetRawPayload(string name, object value);
		IRequestBuilder SetRawPayload(string name, object value, RequestOptions options);
		IRequestBuilder SetRawPayload(string name, object value, string contentType, RequestOptions options);
		IRequestBuilder AddOption(string name, string value);
		IRequestBuilder AddField(string name, string value);
		IRequestBuilder AddParameter(string name, string value);
		IRequestBuilder AddStringPair(string name, string value);
		IRequestBuilder AddStringPair(string name, string value, bool encode);
		/// <summary>
		/// DecompressionMethods is a flags enum, so several methods can be combined in one value.
		/// </summary>
		IRequestBuilder SetDecompression(DecompressionMethods methods);
		void Execute();
	}
}
