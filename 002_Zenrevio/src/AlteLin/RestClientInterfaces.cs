/*
 * Declares two contracts for issuing HTTP requests. The first runs an IRequestBuilder in several
 * styles: callback calls that return an AsyncRequestHandle, which the callback also receives;
 * blocking Fetch and BuildRequest calls that return an IWebResponse; Task-returning calls; and raw
 * byte or URI retrieval. Its configuration setters return the interface itself, so they can be
 * chained. The second produces HttpWebRequest objects per HTTP verb, each shaped through a
 * callback on IHttpResponseBuilder, and exposes Read methods that return that builder type.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;

namespace AlteLin
{
    internal interface IRestRequestBuilder
    {
        /// <summary>
        /// Returns IRestRequestBuilder, so UseReporter, WithNameMapping and WithContentDecoder can
        /// be chained in one expression.
        /// </summary>
        IRestRequestBuilder UseReporter(IStatusReporter reporter);
        AsyncRequestHandle ExecuteRequest(IRequestBuilder request, Action<IWebResponse, AsyncRequestHandle> callback);
        /// <summary>
        /// Generic overloads pass the callback a typed IWebResponse&lt;T&gt;. Unlike Fetch&lt;T&gt;
        /// and BuildRequest&lt;T&gt;, they and the async generics put no new() constraint on T.
        /// </summary>
        AsyncRequestHandle ExecuteRequest<T>(IRequestBuilder request, Action<IWebResponse<T>, AsyncRequestHandle> callback);
        /// <summary>
        /// Overloads with a Method argument take the verb from RestSharp's Method enum, whereas
        /// BuildRequest takes it as a string.
        /// </summary>
        AsyncRequestHandle ExecuteRequest(IRequestBuilder request, Action<IWebResponse, AsyncRequestHandle> callback, Method method);
        AsyncRequestHandle ExecuteRequest<T>(IRequestBuilder request, Action<IWebResponse<T>, AsyncRequestHandle> callback, Method method);
        IWebResponse<T> CastResponse<T>(IWebResponse response);
        IRestRequestBuilder WithNameMapping(Func<string, string> mapping);
        /// <summary>
        /// The decoder receives the content text together with an Encoding and returns the string
        /// to use in its place.
        /// </summary>
        IRestRequestBuilder WithContentDecoder(Func<string, Encoding, string> decoder);
        IWebResponse Fetch(IRequestBuilder request);
        IWebResponse Fetch(IRequestBuilder request, Method method);
        IWebResponse<T> Fetch<T>(IRequestBuilder request) where T : new();
        IWebResponse<T> Fetch<T>(IRequestBuilder request, Method method) where T : new();
        byte[] ReadBytes(IRequestBuilder request);
        /// <summary>
        /// The only overload that exposes a throwOnError switch; the one-argument form takes no
        /// such flag.
        /// </summary>
        byte[] ReadBytes(IRequestBuilder request, bool throwOnError);
        Uri GetUri(IRequestBuilder request);
        string BuildUriString(IRequestBuilder request);
        /// <summary>
        /// Named and Labeled variants share a signature shape and differ only in the meaning of the
        /// trailing string.
        /// </summary>
        AsyncRequestHandle ExecuteRequestNamed(IRequestBuilder request, Action<IWebResponse, AsyncRequestHandle> callback, string name);
        AsyncRequestHandle ExecuteRequestLabeled(IRequestBuilder request, Action<IWebResponse, AsyncRequestHandle> callback, string label);
        AsyncRequestHandle ExecuteRequestNamed<T>(IRequestBuilder request, Action<IWebResponse<T>, AsyncRequestHandle> callback, string name);
        AsyncRequestHandle ExecuteRequestLabeled<T>(IRequestBuilder request, Action<IWebResponse<T>, AsyncRequestHandle> callback, string label);
        void ConfigureHttp(Action<HttpWebRequest> configure);
        /// <summary>
        /// The obsolete overload registers one handler instance, while the overload below takes a
        /// delegate that can produce handlers.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void RegisterFactory(string contentType, IContentHandler handler);
        void RegisterFactory(string contentType, Func<IContentHandler> factory);
        void SetBaseUrl(string url);
        void Reset();
        /// <summary>
        /// The Keyed variants take a key string where this one takes the method string.
        /// </summary>
        IWebResponse BuildRequest(IRequestBuilder request, string method);
        IWebResponse BuildRequestKeyed(IRequestBuilder request, string key);
        IWebResponse<T> BuildRequest<T>(IRequestBuilder request, string method) where T : new();
        IWebResponse<T> BuildRequestKeyed<T>(IRequestBuilder request, string key) where T : new();
        /// <summary>
        /// Generic async comes in three shapes: with a token, with a Method, or bare. No generic
        /// overload takes both a token and a Method, while the non-generic ExecuteAsync does.
        /// </summary>
        Task<IWebResponse<T>> ExecuteAsync<T>(IRequestBuilder request, CancellationToken token);
        Task<IWebResponse<T>> ExecuteAsync<T>(IRequestBuilder request, Method method);
        Task<IWebResponse<T>> ExecuteAsync<T>(IRequestBuilder request);
        Task<IWebResponse<T>> GetAsync<T>(IRequestBuilder request);
        Task<IWebResponse<T>> GetAsync<T>(IRequestBuilder request, CancellationToken token);
        Task<IWebResponse<T>> FetchAsync<T>(IRequestBuilder request);
        Task<IWebResponse<T>> FetchAsync<T>(IRequestBuilder request, CancellationToken token);
        Task<IWebResponse> ExecuteAsync(IRequestBuilder request, CancellationToken token);
        Task<IWebResponse> ExecuteAsync(IRequestBuilder request, CancellationToken token, Method method);
        Task<IWebResponse> ExecuteAsync(IRequestBuilder request);
        Task<IWebResponse> GetAsync(IRequestBuilder request);
        Task<IWebResponse> GetAsync(IRequestBuilder request, CancellationToken token);
        Task<IWebResponse> FetchAsync(IRequestBuilder request);
        Task<IWebResponse> FetchAsync(IRequestBuilder request, CancellationToken token);
    }

    /// <summary>
    /// Each Create method takes a callback over IHttpResponseBuilder and returns an HttpWebRequest
    /// for the verb in its name. The path and body variants add one string argument.
    /// </summary>
    internal interface IHttpRequestFactory
    {
        HttpWebRequest CreateGetRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreatePostRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreatePutRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreateDeleteRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreatePatchRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreateHeadRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreateOptionsRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreateTraceRequest(Action<IHttpResponseBuilder> configure);
        HttpWebRequest CreateRequestForPath(Action<IHttpResponseBuilder> configure, string path);
        HttpWebRequest CreateRequestWithBody(Action<IHttpResponseBuilder> configure, string body);
        /// <summary>
        /// Read methods return IHttpResponseBuilder rather than this interface, so chaining
        /// continues on the builder type. ReadHeader and ReadCookie select a single named item.
        /// </summary>
        IHttpResponseBuilder ReadHeaders();
        IHttpResponseBuilder ReadBody();
        IHttpResponseBuilder ReadStatus();
        IHttpResponseBuilder ReadCookies();
        IHttpResponseBuilder ReadTimings();
        IHttpResponseBuilder ReadErrors();
        IHttpResponseBuilder ReadRedirects();
        IHttpResponseBuilder ReadContent();
        IHttpResponseBuilder ReadHeader(string name);
        IHttpResponseBuilder ReadCookie(string name);
    }
}
