/*
 * Declares an HTTP client contract built on RestSharp's Method type, where every request call
 * takes an IHttpTransfer. Requests run in three styles: the Execute and ExecuteWithArgument
 * variants take a callback and hand back an IApiRequest, Fetch, GetWithSegment and PostWithSegment
 * return an IUpdateResponse directly, and the Async methods return a Task of one. Generic
 * overloads yield IUpdateResponse<T>, and Deserialize turns an untyped response into a typed one.
 * WithParameter and both WithStringTransform methods return IApiClient, so setup calls can be
 * chained before the requests are made.
 */
using System;
using RestSharp;

namespace Annotations 
    {
    internal interface IApiClient {
        IApiClient WithParameter(ITextFormatter formatter);
        IApiRequest Execute(IHttpTransfer request, Action<IUpdateResponse, IApiRequest> callback);
        IApiRequest Execute<T>(IHttpTransfer request, Action<IUpdateResponse<T>, IApiRequest> callback);
        /// <summary>
        /// Overloads that take a Method let the caller pick the HTTP verb; those without it leave
        /// the choice to the implementation.
        /// </summary>
        IApiRequest Execute(IHttpTransfer request, Action<IUpdateResponse, IApiRequest> callback, Method method);
        IApiRequest Execute<T>(IHttpTransfer request, Action<IUpdateResponse<T>, IApiRequest> callback, Method method);
        IUpdateResponse<T> Deserialize<T>(IUpdateResponse response);
        IApiClient WithStringTransform(Func<String, String> transform);
        IApiClient WithStringTransform2(Func<String, System.Text.Encoding, String> transform);
        IUpdateResponse Fetch(IHttpTransfer request);
        IUpdateResponse Fetch(IHttpTransfer request, Method method);
        /// <summary>
        /// The new() constraint lets the typed Fetch, GetWithSegment and PostWithSegment overloads
        /// create a T; the typed Execute and async methods carry no such constraint.
        /// </summary>
        IUpdateResponse<T> Fetch<T>(IHttpTransfer request) where T : new();
        IUpdateResponse<T> Fetch<T>(IHttpTransfer request, Method method) where T : new();
        Byte[] DownloadBytes(IHttpTransfer request);
        /// <summary>
        /// The throwOnError argument lets the caller choose whether a failed download throws; the
        /// one-argument overload leaves that choice to the implementation.
        /// </summary>
        Byte[] DownloadBytes(IHttpTransfer request, Boolean throwOnError);
        Uri BuildUri(IHttpTransfer request);
        String BuildUrl(IHttpTransfer request);
        /// <summary>
        /// These variants take the HTTP method as a plain string rather than the Method enum, so
        /// any verb name can be passed.
        /// </summary>
        IApiRequest ExecuteWithArgument(IHttpTransfer request, Action<IUpdateResponse, IApiRequest> callback, String httpMethod);
        IApiRequest ExecuteWithArgument2(IHttpTransfer request, Action<IUpdateResponse, IApiRequest> callback, String httpMethod);
        IApiRequest ExecuteWithArgument<T>(IHttpTransfer request, Action<IUpdateResponse<T>, IApiRequest> callback, String httpMethod);
        IApiRequest ExecuteWithArgument2<T>(IHttpTransfer request, Action<IUpdateResponse<T>, IApiRequest> callback, String httpMethod);
        void ConfigureHttpRequest(Action<System.Net.HttpWebRequest> configure);
        /// <summary>
        /// Marked Obsolete in favour of the overload below, which takes a factory that creates the
        /// IStructReader rather than a single ready instance.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void UseAuthenticator(String name, IStructReader reader);
        void UseAuthenticator(String name, Func<IStructReader> factory);
        void UseBaseUrl(String baseUrl);
        void ResetState();
        IUpdateResponse GetWithSegment(IHttpTransfer request, String segment);
        IUpdateResponse PostWithSegment(IHttpTransfer request, String segment);
        IUpdateResponse<T> GetWithSegment<T>(IHttpTransfer request, String segment) where T : new();
        IUpdateResponse<T> PostWithSegment<T>(IHttpTransfer request, String segment) where T : new();
        /// <summary>
        /// The async methods come with and without a CancellationToken; only FetchAsync also has
        /// forms that take a Method.
        /// </summary>
        System.Threading.Tasks.Task<IUpdateResponse<T>> FetchAsync<T>(IHttpTransfer request, System.Threading.CancellationToken token);
        System.Threading.Tasks.Task<IUpdateResponse<T>> FetchAsync<T>(IHttpTransfer request, Method method);
        System.Threading.Tasks.Task<IUpdateResponse<T>> FetchAsync<T>(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse<T>> QueryAsync<T>(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse<T>> QueryAsync<T>(IHttpTransfer request, System.Threading.CancellationToken token);
        System.Threading.Tasks.Task<IUpdateResponse<T>> SubmitAsync<T>(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse<T>> SubmitAsync<T>(IHttpTransfer request, System.Threading.CancellationToken token);
        System.Threading.Tasks.Task<IUpdateResponse> FetchAsync(IHttpTransfer request, System.Threading.CancellationToken token);
        System.Threading.Tasks.Task<IUpdateResponse> FetchAsync(IHttpTransfer request, System.Threading.CancellationToken token, Method method);
        System.Threading.Tasks.Task<IUpdateResponse> FetchAsync(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse> QueryAsync(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse> QueryAsync(IHttpTransfer request, System.Threading.CancellationToken token);
        System.Threading.Tasks.Task<IUpdateResponse> SubmitAsync(IHttpTransfer request);
        System.Threading.Tasks.Task<IUpdateResponse> SubmitAsync(IHttpTransfer request, System.Threading.CancellationToken token);
        }
    }
