/*
 * Fluent builder for an HTTP request. Every method except Send returns IWebRequestBuilder, so
 * calls chain, and Send ends the chain with no return value. Files, payloads, query values,
 * parameters, form fields, headers, authorization, endpoint and decompression are all configured
 * before Send.
 */
using System;
using System.IO;
using System.Net;

namespace FlightSimBridge;

internal interface IWebRequestBuilder
{
	IWebRequestBuilder AttachFile(string name, string path, string contentType = null);

	IWebRequestBuilder AttachFile(string name, byte[] bytes, string fileName, string contentType = null);

	/// <summary>
	/// Takes a writer callback that streams the file. contentLength is passed separately because
	/// the size cannot be known before the callback runs.
	/// </summary>
	IWebRequestBuilder AttachFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);

	/// <summary>
	/// The content type defaults to application/x-gzip when omitted.
	/// </summary>
	IWebRequestBuilder AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");

	IWebRequestBuilder WithPayload(object value);

	IWebRequestBuilder WithPayload(object value, string xmlNamespace);

	IWebRequestBuilder SetBody(object value);

	IWebRequestBuilder AddQueryValue(object value);

	IWebRequestBuilder AddQueryValue(object value, string contentType);

	/// <summary>
	/// includedProperties is a params array, so property names can be listed inline after the
	/// value.
	/// </summary>
	IWebRequestBuilder AddValues(object value, params string[] includedProperties);

	IWebRequestBuilder AddValues(object value);

	IWebRequestBuilder AddParameter(RequestParameter parameter);

	IWebRequestBuilder AddParameter(string name, object value);

	IWebRequestBuilder AddParameter(string name, object value, ParameterSource source);

	IWebRequestBuilder AddParameter(string name, object value, string contentType, ParameterSource source);

	IWebRequestBuilder AddFormField(RequestParameter parameter);

	IWebRequestBuilder AddFormField(string name, object value);

	IWebRequestBuilder AddFormField(string name, object value, ParameterSource source);

	IWebRequestBuilder AddFormField(string name, object value, string contentType, ParameterSource source);

	IWebRequestBuilder SetRequestHeader(string name, string value);

	IWebRequestBuilder SetContentType(string contentType, string value);

	IWebRequestBuilder SetAuthorization(string scheme, string token);

	IWebRequestBuilder SetEndpoint(string baseUrl, string resource);

	IWebRequestBuilder SetEndpoint(string baseUrl, string resource, bool encode);

	IWebRequestBuilder SetDecompression(DecompressionMethods methods);

	void Send();
}
