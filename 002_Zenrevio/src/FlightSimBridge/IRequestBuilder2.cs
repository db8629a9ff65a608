/*
 * Contract for a request client that uses RestSharp's Method enum. It runs IWebRequestBuilder
 * requests synchronously, through callbacks, or as Tasks, each in an untyped IHttpResponse and a
 * typed IHttpResponse<T> form. WithOptions, WithTransform and WithTransform2 return
 * IRequestBuilder2, so configuration calls can be chained. Many operations come as overload pairs
 * that differ only by an added Method, CancellationToken, bool or label argument.
 */
using System;
using System.Net;
using System.Text;
using RestSharp;

namespace FlightSimBridge
{
	internal interface IRequestBuilder2
	{
		IRequestBuilder2 WithOptions(ILabelFormatter formatter);

		/// <summary>
		/// Callback overloads return an IRequestHandle and also pass that handle type to the
		/// callback together with the response.
		/// </summary>
		IRequestHandle ExecuteWithCallback(IWebRequestBuilder request, Action<IHttpResponse, IRequestHandle> callback);

		IRequestHandle ExecuteWithCallback<T>(IWebRequestBuilder request, Action<IHttpResponse<T>, IRequestHandle> callback);

		IRequestHandle ExecuteWithCallback(IWebRequestBuilder request, Action<IHttpResponse, IRequestHandle> callback, Method method);

		IRequestHandle ExecuteWithCallback<T>(IWebRequestBuilder request, Action<IHttpResponse<T>, IRequestHandle> callback, Method method);

		/// <summary>
		/// Turns an untyped response into a typed one; unlike the typed Send and GetResource
		/// overloads, it places no new() constraint on T.
		/// </summary>
		IHttpResponse<T> Deserialize<T>(IHttpResponse response);

		/// <summary>
		/// Two string transform hooks: this one receives only the text, while WithTransform also
		/// receives an Encoding.
		/// </summary>
		IRequestBuilder2 WithTransform2(Func<string, string> transform);

		IRequestBuilder2 WithTransform(Func<string, Encoding, string> transform);

		IHttpResponse Send(IWebRequestBuilder request);

		IHttpResponse Send(IWebRequestBuilder request, Method method);

		/// <summary>
		/// Typed synchronous Send overloads require T to have a public parameterless constructor,
		/// enforced by the new() constraint.
		/// </summary>
		IHttpResponse<T> Send<T>(IWebRequestBuilder request) where T : new();

		IHttpResponse<T> Send<T>(IWebRequestBuilder request, Method method) where T : new();

		/// <summary>
		/// Returns the response body as a byte array; the second overload adds a bool option.
		/// </summary>
		byte[] ReadBytes(IWebRequestBuilder request);

		byte[] ReadBytes(IWebRequestBuilder request, bool flag);

		Uri BuildUri(IWebRequestBuilder request);

		string BuildQueryString(IWebRequestBuilder request);

		/// <summary>
		/// Label variants mirror the callback overloads with an extra string label; each has a
		/// numbered twin with an identical signature.
		/// </summary>
		IRequestHandle ExecuteWithLabel(IWebRequestBuilder request, Action<IHttpResponse, IRequestHandle> callback, string label);

		IRequestHandle ExecuteWithLabel2(IWebRequestBuilder request, Action<IHttpResponse, IRequestHandle> callback, string label);

		IRequestHandle ExecuteWithLabel<T>(IWebRequestBuilder request, Action<IHttpResponse<T>, IRequestHandle> callback, string label);

		IRequestHandle ExecuteWithLabel2<T>(IWebRequestBuilder request, Action<IHttpResponse<T>, IRequestHandle> callback, string label);

		/// <summary>
		/// Takes an Action over an HttpWebRequest, the only member of this interface that exposes
		/// that System.Net type.
		/// </summary>
		void ConfigureRequest(Action<HttpWebRequest> configure);

		/// <summary>
		/// Handler registration keyed by name. The attribute marks this direct IFactory overload
		/// obsolete in favour of the Func&lt;IFactory&gt; one, and RemoveHandler takes the same
		/// name as its key.
		/// </summary>
		[Obsolete("Use the overload that accepts a factory delegate")]
		void RegisterHandler(string name, IFactory factory);

		void RegisterHandler(string name, Func<IFactory> factory);

		void RemoveHandler(string name);

		void Reset();

		/// <summary>
		/// Each GetResource form takes a resource string beside the request; the OrDefault forms
		/// share signatures with their plain twins.
		/// </summary>
		IHttpResponse GetResource(IWebRequestBuilder request, string resource);

		IHttpResponse GetResourceOrDefault(IWebRequestBuilder request, string resource);

		IHttpResponse<T> GetResource<T>(IWebRequestBuilder request, string resource) where T : new();

		IHttpResponse<T> GetResourceOrDefault<T>(IWebRequestBuilder request, string resource) where T : new();

		/// <summary>
		/// Async forms return Tasks and, unlike typed synchronous Send, put no new() constraint on
		/// T. SendAsync, ExecuteAsync and FetchAsync each exist with and without a
		/// CancellationToken.
		/// </summary>
		System.Threading.Tasks.Task<IHttpResponse<T>> SendAsync<T>(IWebRequestBuilder request, System.Threading.CancellationToken token);

		System.Threading.Tasks.Task<IHttpResponse<T>> SendAsync<T>(IWebRequestBuilder request, Method method);

		System.Threading.Tasks.Task<IHttpResponse<T>> SendAsync<T>(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse<T>> ExecuteAsync<T>(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse<T>> ExecuteAsync<T>(IWebRequestBuilder request, System.Threading.CancellationToken token);

		System.Threading.Tasks.Task<IHttpResponse<T>> FetchAsync<T>(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse<T>> FetchAsync<T>(IWebRequestBuilder request, System.Threading.CancellationToken token);

		System.Threading.Tasks.Task<IHttpResponse> SendAsync(IWebRequestBuilder request, System.Threading.CancellationToken token);

		/// <summary>
		/// Only this untyped SendAsync combines a CancellationToken with a Method; the typed
		/// SendAsync&lt;T&gt; overloads take one or the other.
		/// </summary>
		System.Threading.Tasks.Task<IHttpResponse> SendAsync(IWebRequestBuilder request, System.Threading.CancellationToken token, Method method);

		System.Threading.Tasks.Task<IHttpResponse> SendAsync(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse> ExecuteAsync(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse> ExecuteAsync(IWebRequestBuilder request, System.Threading.CancellationToken token);

		System.Threading.Tasks.Task<IHttpResponse> FetchAsync(IWebRequestBuilder request);

		System.Threading.Tasks.Task<IHttpResponse> FetchAsync(IWebRequestBuilder request, System.Threading.CancellationToken token);
	}
}
