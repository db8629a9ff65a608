/*
 * Shape of a web response: the originating request, status, media type, headers, cookies, body
 * bytes and error details. IsSuccess has only a getter, so an implementation computes it. Headers
 * and Cookies are get-only lists, so entries are added to the existing lists.
 */
using System;
using System.Collections.Generic;
using System.Net;

internal interface IWebResponse
{
	IWebRequest Request { get; set; }

	string ReasonPhrase { get; set; }

	long ContentLength { get; set; }

	string ContentEncoding { get; set; }

	string Location { get; set; }

	HttpStatusCode StatusCode { get; set; }

	bool IsSuccess { get; }

	string ErrorMessage { get; set; }

	byte[] Content { get; set; }

	Uri RequestUri { get; set; }

	string MediaType { get; set; }

	IList<WebHeader> Headers { get; }

	IList<WebCookie> Cookies { get; }

	RequestStatus ResponseStatus { get; set; }

	string Title { get; set; }

	Exception Error { get; set; }

	Version ProtocolVersion { get; set; }
}
