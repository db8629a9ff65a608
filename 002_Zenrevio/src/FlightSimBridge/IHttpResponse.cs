/*
 * HTTP call result holding status, body bytes, headers, cookies and error details, with Request
 * referring to an IWebRequestBuilder. IsSuccess, Headers and Cookies are get-only, so the lists
 * are filled in place rather than replaced.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace FlightSimBridge;

internal interface IHttpResponse
{
	IWebRequestBuilder Request { get; set; }

	string ContentType { get; set; }

	long ContentLength { get; set; }

	string FileName { get; set; }

	string Url { get; set; }

	HttpStatusCode StatusCode { get; set; }

	bool IsSuccess { get; }

	string Charset { get; set; }

	byte[] Content { get; set; }

	Uri ResponseUri { get; set; }

	string Method { get; set; }

	IList<ResponseHeader> Headers { get; }

	IList<RequestParameter> Cookies { get; }

	OperationResult3 Result { get; set; }

	string Message { get; set; }

	Exception Error { get; set; }

	Version ApiVersion { get; set; }
}
