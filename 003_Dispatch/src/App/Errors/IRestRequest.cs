/*
 * IRestRequest is a fluent request builder: every member except IncreaseNumAttempts returns
 * IRestRequest, so calls can be chained. Files, bodies, parameters, headers, cookies, URL
 * segments, query parameters and decompression methods are all added through it.
 */
using System.Net;

namespace App.Errors
{
	internal interface IRestRequest
	{
		IRestRequest AddFile(string name, string path, string contentType = null);

		IRestRequest AddFile(string name, byte[] bytes, string fileName, string contentType = null);

		/// <summary>
		/// This overload streams content through a callback that receives a Stream, so the length
		/// has to be given up front as contentLength.
		/// </summary>
		IRestRequest AddFile(string name, System.Action<System.IO.Stream> writer, string fileName, long contentLength, string contentType = null);

		/// <summary>
		/// Unlike AddFile, contentType here defaults to "application/x-gzip" rather than null when
		/// the caller omits it.
		/// </summary>
		IRestRequest AddFileBytes(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");

		IRestRequest AddBody(object obj, string xmlNamespace);

		IRestRequest AddBody(object obj);

		IRestRequest AddJsonBody(object obj);

		IRestRequest AddXmlBody(object obj);

		IRestRequest AddXmlBody(object obj, string xmlNamespace);

		IRestRequest AddObject(object obj, params string[] includedProperties);

		IRestRequest AddObject(object obj);

		IRestRequest AddParameter(_oJ7R4EIZ8t5I23InK37KHEpP6s parameter);

		IRestRequest AddParameter(string name, object value);

		IRestRequest AddParameter(string name, object value, _dIQLeL65LFMnMt5mPstIblFZYgD type);

		IRestRequest AddParameter(string name, object value, string contentType, _dIQLeL65LFMnMt5mPstIblFZYgD type);

		IRestRequest AddOrUpdateParameter(_oJ7R4EIZ8t5I23InK37KHEpP6s parameter);

		IRestRequest AddOrUpdateParameter(string name, object value);

		IRestRequest AddOrUpdateParameter(string name, object value, _dIQLeL65LFMnMt5mPstIblFZYgD type);

		IRestRequest AddOrUpdateParameter(string name, object value, string contentType, _dIQLeL65LFMnMt5mPstIblFZYgD type);

		IRestRequest AddHeader(string name, string value);

		IRestRequest AddCookie(string name, string value);

		IRestRequest AddUrlSegment(string name, string value);

		IRestRequest AddQueryParameter(string name, string value);

		/// <summary>
		/// encode is an explicit choice here; the two-argument overload leaves encoding to the
		/// implementation.
		/// </summary>
		IRestRequest AddQueryParameter(string name, string value, bool encode);

		/// <summary>
		/// Takes System.Net.DecompressionMethods flags, so several methods can be combined in one
		/// call.
		/// </summary>
		IRestRequest AddDecompressionMethod(DecompressionMethods method);

		/// <summary>
		/// This is the only void member, so it cannot appear inside a chain of calls.
		/// </summary>
		void IncreaseNumAttempts();
	}
}
