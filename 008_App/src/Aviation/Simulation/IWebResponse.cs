/*
 * Mutable description of an HTTP response: status, reason, body as text and bytes, redirect
 * location, request URI, protocol version and error details. IsSuccess, Headers and Cookies have
 * no setters, so callers fill the two lists in place rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Aviation.Simulation
{
	internal interface IWebResponse
	{
		IWebRequest Kind { get; set; }

		string Text { get; set; }

		long ContentLength { get; set; }

		string ContentType { get; set; }

		string ReasonPhrase { get; set; }

		HttpStatusCode StatusCode { get; set; }

		bool IsSuccess { get; }

		string ErrorMessage { get; set; }

		byte[] Content { get; set; }

		Uri RequestUri { get; set; }

		string Location { get; set; }

		IList<HeaderEntry> Headers { get; }

		IList<CookieEntry> Cookies { get; }

		ResponseError ResponseState { get; set; }

		string Reason { get; set; }

		Exception Failure { get; set; }

		Version ProtocolVersion { get; set; }
	}
}
