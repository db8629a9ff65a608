/*
 * Declares the contract for a chainable HTTP request builder built on RestSharp's Method type. The
 * configuration calls return the builder itself, so they can be chained before a request is
 * issued. Requests can then run in three ways: with callbacks that return a RequestAsyncHandle,
 * synchronously through CreateRequest and DownloadData, or as Task-returning methods, some of
 * which take a CancellationToken. Each style comes in an untyped form and a generic form for
 * deserialized results.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;

namespace App.Views
{
    internal interface IRequestBuilder
    {
        /// <summary>
        /// Returns the builder, so it can be chained with the other With methods.
        /// </summary>
        IRequestBuilder WithOptions(IFormattableText options);

        /// <summary>
        /// The callback receives both the call result and the same handle that this method returns.
        /// </summary>
        RequestAsyncHandle Execute(IApiRequest request, Action<IWebCallResult, RequestAsyncHandle> callback);

        RequestAsyncHandle Execute<T>(IApiRequest request, Action<IWebCallResult<T>, RequestAsyncHandle> callback);

        /// <summary>
        /// This overload takes the HTTP verb explicitly as a RestSharp Method instead of leaving it
        /// to the request.
        /// </summary>
        RequestAsyncHandle Execute(IApiRequest request, Action<IWebCallResult, RequestAsyncHandle> callback, Method method);

        RequestAsyncHandle Execute<T>(IApiRequest request, Action<IWebCallResult<T>, RequestAsyncHandle> callback, Method method);

        /// <summary>
        /// Converts an untyped result into the typed form that the generic overloads use.
        /// </summary>
        IWebCallResult<T> AsTyped<T>(IWebCallResult result);

        IRequestBuilder WithUrlTransform(Func<string, string> transform);

        IRequestBuilder WithContentDecoder(Func<string, Encoding, string> decoder);

        IWebCallResult CreateRequest(IApiRequest request);

        IWebCallResult CreateRequest(IApiRequest request, Method method);

        /// <summary>
        /// The new() constraint requires T to have a public parameterless constructor. The callback
        /// and Task-based generic overloads have no such constraint.
        /// </summary>
        IWebCallResult<T> CreateRequest<T>(IApiRequest request) where T : new();

        IWebCallResult<T> CreateRequest<T>(IApiRequest request, Method method) where T : new();

        byte[] DownloadData(IApiRequest request);

        /// <summary>
        /// The throwOnError flag lets the caller choose whether a failed download raises an
        /// exception.
        /// </summary>
        byte[] DownloadData(IApiRequest request, bool throwOnError);

        Uri BuildUri(IApiRequest request);

        string BuildUrl(IApiRequest request);

        RequestAsyncHandle ExecuteNamed(IApiRequest request, Action<IWebCallResult, RequestAsyncHandle> callback, string name);

        /// <summary>
        /// This is a separate variant of ExecuteNamed with the same parameters. The two differ only
        /// in name.
        /// </summary>
        RequestAsyncHandle ExecuteNamedInto(IApiRequest request, Action<IWebCallResult, RequestAsyncHandle> callback, string name);

        RequestAsyncHandle ExecuteNamed<T>(IApiRequest request, Action<IWebCallResult<T>, RequestAsyncHandle> callback, string name);

        RequestAsyncHandle ExecuteNamedInto<T>(IApiRequest request, Action<IWebCallResult<T>, RequestAsyncHandle> callback, string name);

        /// <summary>
        /// Gives the caller direct access to the underlying HttpWebRequest before it is sent.
        /// </summary>
        void ConfigureHttpRequest(Action<HttpWebRequest> configure);

        /// <summary>
        /// Callers of this overload get a compiler warning that points them to the factory overload
        /// below.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void AddHandler(string contentType, ILocalizable handler);

        /// <summary>
        /// Takes a factory delegate instead of a single ILocalizable instance.
        /// </summary>
        void AddHandler(string contentType, Func<ILocalizable> factory);

        void SetBaseUrl(string baseUrl);

        void Reset();

        IWebCallResult CreateNamedRequest(IApiRequest request, string name);

        /// <summary>
        /// Mirrors CreateNamedRequest, but the string parameter is a key rather than a name.
        /// </summary>
        IWebCallResult CreateKeyedRequest(IApiRequest request, string key);

        IWebCallResult<T> CreateNamedRequest<T>(IApiRequest request, string name) where T : new();

        IWebCallResult<T> CreateKeyedRequest<T>(IApiRequest request, string key) where T : new();

        /// <summary>
        /// This is the only generic Execute overload that accepts a CancellationToken.
        /// </summary>
        Task<IWebCallResult<T>> ExecuteAsync<T>(IApiRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// This method is named ExecuteTypedAsync, unlike the other overloads, so that it can take
        /// a Method without a token.
        /// </summary>
        Task<IWebCallResult<T>> ExecuteTypedAsync<T>(IApiRequest request, Method method);

        Task<IWebCallResult<T>> ExecuteAsync<T>(IApiRequest request);

        Task<IWebCallResult<T>> GetAsync<T>(IApiRequest request);

        Task<IWebCallResult<T>> GetAsync<T>(IApiRequest request, CancellationToken cancellationToken);

        Task<IWebCallResult<T>> PostAsync<T>(IApiRequest request);

        Task<IWebCallResult<T>> PostAsync<T>(IApiRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// In this untyped overload the token comes before the optional Method parameter.
        /// </summary>
        Task<IWebCallResult> ExecuteAsync(IApiRequest request, CancellationToken cancellationToken);

        Task<IWebCallResult> ExecuteAsync(IApiRequest request, CancellationToken cancellationToken, Method method);

        Task<IWebCallResult> ExecuteAsync(IApiRequest request);

        Task<IWebCallResult> GetAsync(IApiRequest request);

        Task<IWebCallResult> GetAsync(IApiRequest request, CancellationToken cancellationToken);

        Task<IWebCallResult> PostAsync(IApiRequest request);

        Task<IWebCallResult> PostAsync(IApiRequest request, CancellationToken cancellationToken);
    }
}
