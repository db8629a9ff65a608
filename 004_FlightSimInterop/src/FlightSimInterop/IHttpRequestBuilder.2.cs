/*
 * Contract pairing builders that return an HttpWebRequest, each configured through an
 * Action<RequestSpec> callback, with resolvers that return a RequestSpec. Eight builders and eight
 * resolvers cover one HTTP method each; the remaining two of each kind also take a string
 * argument.
 */
using System;
using System.Net;

namespace FlightSimInterop;

internal interface IHttpRequestBuilder
{
	HttpWebRequest BuildGetRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildPostRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildPutRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildDeleteRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildPatchRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildHeadRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildOptionsRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildTraceRequest(Action<RequestSpec> p0);

	HttpWebRequest BuildQueryRequest(Action<RequestSpec> p0, string p1);

	HttpWebRequest BuildBodyRequest(Action<RequestSpec> p0, string p1);

	RequestSpec ResolveGet();

	RequestSpec ResolvePost();

	RequestSpec ResolvePut();

	RequestSpec ResolveDelete();

	RequestSpec ResolvePatch();

	RequestSpec ResolveHead();

	RequestSpec ResolveOptions();

	RequestSpec ResolveTrace();

	RequestSpec ResolveNamed(string p0);

	RequestSpec ResolveKeyed(string p0);
}
