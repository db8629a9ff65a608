/*
 * Contract for a RestSharp-based HTTP client that sends IBlobStorage requests and returns
 * IBlobResponse results or raw bytes. WithCredentials, WithTransform and WithEncodingTransform
 * return IApiClient, so configuration calls can be chained before a request. Requests come in
 * three styles: Execute overloads that hand the response to a callback and also return the
 * RestResponse; blocking Fetch, GetResource and SendResource; and Task-returning async forms. Each
 * style has an untyped form and a generic one yielding IBlobResponse<T>.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Threading;

using RestSharp.Authenticators;
using RestSharp;

namespace Dispatch
{
    interface IApiClient
    {
        IApiClient WithCredentials(IDescriptionProvider provider);

        RestResponse Execute(IBlobStorage request, Action<IBlobResponse, RestResponse> callback);
        RestResponse Execute<T>(IBlobStorage request, Action<IBlobResponse<T>, RestResponse> callback);
        RestResponse Execute(IBlobStorage request, Action<IBlobResponse, RestResponse> callback, Method method);
        RestResponse Execute<T>(IBlobStorage request, Action<IBlobResponse<T>, RestResponse> callback, Method method);

        /// <summary>
        /// Turns an already fetched untyped response into a typed one, as a step separate from
        /// sending.
        /// </summary>
        IBlobResponse<T> Deserialize<T>(IBlobResponse response);

        IApiClient WithTransform(Func<String, String> transform);
        /// <summary>
        /// Like WithTransform, but the function also receives an Encoding along with the string.
        /// </summary>
        IApiClient WithEncodingTransform(Func<String, Encoding, String> transform);

        IBlobResponse Fetch(IBlobStorage request);
        IBlobResponse Fetch(IBlobStorage request, Method method);
        /// <summary>
        /// The new() constraint requires T to have a public parameterless constructor; the generic
        /// Execute and async overloads do not impose it.
        /// </summary>
        IBlobResponse<T> Fetch<T>(IBlobStorage request) where T : new();
        IBlobResponse<T> Fetch<T>(IBlobStorage request, Method method) where T : new();
        Byte[] DownloadData(IBlobStorage request);
        Byte[] DownloadData(IBlobStorage request, Boolean flag);
        System.Uri BuildUri(IBlobStorage request);
        String GetRequestString(IBlobStorage request);

        RestResponse ExecuteResource(IBlobStorage request, Action<IBlobResponse, RestResponse> callback, System.String resource);
        RestResponse ExecuteResourceRaw(IBlobStorage request, Action<IBlobResponse, RestResponse> callback, System.String resource);
        RestResponse ExecuteResource<T>(IBlobStorage request, Action<IBlobResponse<T>, RestResponse> callback, System.String resource);
        RestResponse ExecuteResourceRaw<T>(IBlobStorage request, Action<IBlobResponse<T>, RestResponse> callback, System.String resource);
        void ConfigureRequest(Action<System.Net.HttpWebRequest> configure);
        /// <summary>
        /// Obsolete: new code should pass a Func&lt;RequestHandler&gt; to the overload below
        /// instead of a single handler instance.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void ConfigureHandler(String contentType, RequestHandler handler);
        void ConfigureHandler(String contentType, Func<RequestHandler> handlerFactory);
        void SetBaseUrl(String url);
        void Reset();

        IBlobResponse GetResource(IBlobStorage request, String resource);
        IBlobResponse SendResource(IBlobStorage request, String resource);

        IBlobResponse<T> GetResource<T>(IBlobStorage request, String resource) where T : new();
        IBlobResponse<T> SendResource<T>(IBlobStorage request, String resource) where T : new();

        /// <summary>
        /// Typed async overloads accept a token or a Method, never both; only the untyped
        /// ExecuteAsync takes the two together.
        /// </summary>
        Task<IBlobResponse<T>> ExecuteAsync<T>(IBlobStorage request, CancellationToken token);
        Task<IBlobResponse<T>> ExecuteAsync<T>(IBlobStorage request, Method method);
        Task<IBlobResponse<T>> ExecuteAsync<T>(IBlobStorage request);

        /// <summary>
        /// GetAsync and PostAsync fix the HTTP method by name instead of taking a Method argument.
        /// </summary>
        Task<IBlobResponse<T>> GetAsync<T>(IBlobStorage request);
        Task<IBlobResponse<T>> GetAsync<T>(IBlobStorage request, CancellationToken token);
        Task<IBlobResponse<T>> PostAsync<T>(IBlobStorage request);
        Task<IBlobResponse<T>> PostAsync<T>(IBlobStorage request, CancellationToken token);

        Task<IBlobResponse> ExecuteAsync(IBlobStorage request, CancellationToken token);
        Task<IBlobResponse> ExecuteAsync(IBlobStorage request, CancellationToken token, Method method);
        Task<IBlobResponse> ExecuteAsync(IBlobStorage request);

        Task<IBlobResponse> GetAsync(IBlobStorage request);
        Task<IBlobResponse> GetAsync(IBlobStorage request, CancellationToken token);
        Task<IBlobResponse> PostAsync(IBlobStorage request);
        Task<IBlobResponse> PostAsync(IBlobStorage request, CancellationToken token);
    }
}
