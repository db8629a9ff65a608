/*
 * HTTP response contract tying the RestRequest to its endpoint, status, body as text and bytes,
 * headers, cookies and errors. Most members are settable so the response can be filled in step by
 * step. IsSuccess, Headers and Cookies are get-only, so headers and cookies are added to the
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace AircraftSystems
{
	internal interface IHttpResponse
	{
		RestRequest Request { get; set; }

		string Endpoint { get; set; }

		long ContentLength { get; set; }

		string ContentEncoding { get; set; }

		string ResponseText { get; set; }

		HttpStatusCode StatusCode { get; set; }

		bool IsSuccess { get; }

		string ErrorMessage { get; set; }

		byte[] Payload { get; set; }

		Uri Location { get; set; }

		string Server { get; set; }

		IList<ResponseHeader> Headers { get; }

		IList<ResponseCookie> Cookies { get; }

		ResponseStatus Kind { get; set; }

		string Reason { get; set; }

		Exception Error { get; set; }

		Version ProtocolVersion { get; set; }
	}
}
