/*
 * Describes an HTTP response: the status code and reason phrase, the content as text and as raw
 * bytes, headers, cookies, the request URI and method, and any error message or exception.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace CduClient;

internal interface IWebResponse
{
	_PMeyL7DvZXaCuPLPi2ZiVwJVkie RequestMethod { get; set; }

	string ContentType { get; set; }

	long ContentLength { get; set; }

	string Content { get; set; }

	string ErrorMessage { get; set; }

	HttpStatusCode StatusCode { get; set; }

	/// <summary>
	/// This property has no setter, so an implementation computes it rather than storing it.
	/// </summary>
	bool IsSuccessful { get; }

	string ReasonPhrase { get; set; }

	byte[] RawContent { get; set; }

	Uri RequestUri { get; set; }

	string FileName { get; set; }

	IList<HttpHeaderItem> Headers { get; }

	IList<CookieItem> Cookies { get; }

	ResponseCachePolicy Options { get; set; }

	string Tag { get; set; }

	Exception Exception { get; set; }

	Version ProtocolVersion { get; set; }
}
