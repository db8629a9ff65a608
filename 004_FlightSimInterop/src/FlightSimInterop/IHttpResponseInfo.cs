/*
 * Mutable record of one HTTP response, holding its status, body as text and raw bytes, headers,
 * cookies, server and protocol details, the originating request, and any error.
 */
using System;
using System.Net;
using System.Collections.Generic;
namespace FlightSimInterop
{
	internal interface IHttpResponseInfo
	{
		IRequestBuilder Request { get; set; }
		string Content { get; set; }
		long ContentLength { get; set; }
		string ContentType { get; set; }
		string ErrorMessage { get; set; }
		HttpStatusCode StatusCode { get; set; }
		bool IsSuccessful { get; }
		string StatusDescription { get; set; }
		byte[] RawBytes { get; set; }
		Uri ResponseUri { get; set; }
		string Server { get; set; }
		/// <summary>
		/// Cookies and Headers have no setter, so callers add to the returned lists instead of
		/// replacing them.
		/// </summary>
		IList<HttpCookie> Cookies { get; }
		IList<HttpHeader> Headers { get; }
		OperationStatus2 Parser { get; set; }
		string ResponseText { get; set; }
		Exception ErrorException { get; set; }
		Version ProtocolVersion { get; set; }
	}
}
