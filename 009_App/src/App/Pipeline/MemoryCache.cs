/*
 * Contracts for HTTP responses, for converting a response into a requested type, and for binary
 * tree nodes. IHttpResponse is mostly settable properties, but IsSuccess and the header and cookie
 * lists are get-only. IBinaryNode<T0> hides the untyped children with typed ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Pipeline
{
	internal interface IHttpResponse
	{
		string ContentType { get; set; }

		long ContentLength { get; set; }

		string ErrorMessage { get; set; }

		string StatusDescription { get; set; }

		System.Net.HttpStatusCode StatusCode { get; set; }

		bool IsSuccess { get; }

		string Content { get; set; }

		byte[] RawBytes { get; set; }

		System.Uri RequestUri { get; set; }

		string Etag { get; set; }

		IList<HttpHeaderItem> Headers { get; }

		IList<HttpCookieItem> Cookies { get; }

		IApiRequest Method { get; set; }

		IAuthenticator Authentication { get; set; }

		string Charset { get; set; }

		Exception Error { get; set; }

		Version ProtocolVersion { get; set; }
	}

	internal interface IConverter
	{
		T0 ConvertTo<T0>(IHttpResponse response);
	}

	internal interface IBinaryNode
	{
		IBinaryNode Left { get; }

		IBinaryNode Right { get; }
	}

	internal interface IBinaryNode<out T0> : IBinaryNode
	{
		/// <summary>
		/// Here "new" hides the base Left and Right. An implementer must therefore supply both the
		/// typed and the untyped child properties, and T0 stays covariant because it is only
		/// returned.
		/// </summary>
		new IBinaryNode<T0> Left { get; }

		new IBinaryNode<T0> Right { get; }
	}
}
