/*
 * Contract for handling an HTTP request for a given type with a set of formatters.
 */
using System.Collections.Generic;
using System.Net.Http;

internal interface IHttpRequestProcessor
{
	RequestProcessingResult ProcessRequest(System.Type type, HttpRequestMessage request, IEnumerable<RequestFormatter> formatters);
}
