/*
 * Defines the REST layer's contracts: a client that runs requests synchronously, through callbacks
 * or as Tasks; a factory that builds HttpWebRequest objects from option callbacks; an
 * authenticator; and a content deserializer. The generic variants return typed IRestResponse<T>
 * values. Deserialize<T> turns an untyped IRestResponse into a typed one, so a single raw call can
 * be read as a model afterwards. IAuthenticator receives both the client and the request, so an
 * implementation can act on either one.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace App.Codec
{
    internal interface IRestClient
    {
        /// <summary>
        /// Returns an IRestClient, so handler registrations can be chained in one expression.
        /// </summary>
        IRestClient AddHandler(ILicenseHolder handler);

        /// <summary>
        /// Callback overloads return a handle at once and later pass the callback both the response
        /// and that same handle type. The caller can then match a reply to the call that started
        /// it.
        /// </summary>
        IRestRequestHandle BeginExecute(IRestRequest request, Action<IRestResponse, IRestRequestHandle> callback);
        IRestRequestHandle BeginExecute<T>(IRestRequest request, Action<IRestResponse<T>, IRestRequestHandle> callback);
        /// <summary>
        /// The overloads with a RestSharp.Method parameter take the HTTP verb as a separate
        /// argument next to the request.
        /// </summary>
        IRestRequestHandle BeginExecute(IRestRequest request, Action<IRestResponse, IRestRequestHandle> callback, RestSharp.Method httpMethod);
        IRestRequestHandle BeginExecute<T>(IRestRequest request, Action<IRestResponse<T>, IRestRequestHandle> callback, RestSharp.Method httpMethod);

        IRestResponse<T> Deserialize<T>(IRestResponse response);

        IRestResponse Execute(IRestRequest request);
        IRestResponse Execute(IRestRequest request, RestSharp.Method httpMethod);
        /// <summary>
        /// Only the synchronous and resource-based generic calls require T to have a parameterless
        /// constructor. The callback and Task variants carry no such constraint.
        /// </summary>
        IRestResponse<T> Execute<T>(IRestRequest request) where T : new();
        IRestResponse<T> Execute<T>(IRestRequest request, RestSharp.Method httpMethod) where T : new();

        /// <summary>
        /// The overload with throwOnError lets the caller choose whether a failed download throws.
        /// The one-argument form leaves that choice to the implementation.
        /// </summary>
        byte[] DownloadData(IRestRequest request);
        byte[] DownloadData(IRestRequest request, bool throwOnError);

        /// <summary>
        /// BuildUri and BuildUrl take the same request and differ in return type: a System.Uri
        /// versus a string.
        /// </summary>
        Uri BuildUri(IRestRequest request);
        string BuildUrl(IRestRequest request);

        /// <summary>
        /// The ByPath members take an extra path string next to the request, in callback form with
        /// plain or typed responses.
        /// </summary>
        IRestRequestHandle BeginExecuteByPath(IRestRequest request, Action<IRestResponse, IRestRequestHandle> callback, string path);
        IRestRequestHandle ExecuteByPath(IRestRequest request, Action<IRestResponse, IRestRequestHandle> callback, string path);
        IRestRequestHandle BeginExecuteByPath<T>(IRestRequest request, Action<IRestResponse<T>, IRestRequestHandle> callback, string path);
        IRestRequestHandle ExecuteByPath<T>(IRestRequest request, Action<IRestResponse<T>, IRestRequestHandle> callback, string path);

        /// <summary>
        /// Gives callers the underlying System.Net HttpWebRequest through a delegate, so they can
        /// set low-level options the request abstraction does not expose.
        /// </summary>
        void ConfigureHttp(Action<HttpWebRequest> configure);

        /// <summary>
        /// These members return an IRestClient built from a base URL, optionally with an
        /// IPayloadReader, or with no arguments at all.
        /// </summary>
        IRestClient CreateClientWithOptions(string baseUrl, IPayloadReader reader);
        IRestClient CreateClient(string baseUrl);
        IRestClient CreateDefaultClient();

        IRestResponse ExecuteResource(IRestRequest request, string resource);
        IRestResponse ExecuteResourceRaw(IRestRequest request, string resource);
        IRestResponse<T> ExecuteResource<T>(IRestRequest request, string resource) where T : new();
        IRestResponse<T> ExecuteResourceRaw<T>(IRestRequest request, string resource) where T : new();

        /// <summary>
        /// The Task variants come as Async, TaskAsync and TaskRaw groups, and each group has
        /// overloads with and without a CancellationToken.
        /// </summary>
        Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request, CancellationToken token);
        Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request, RestSharp.Method httpMethod);
        Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request);
        Task<IRestResponse<T>> ExecuteTaskAsync<T>(IRestRequest request);
        Task<IRestResponse<T>> ExecuteTaskAsync<T>(IRestRequest request, CancellationToken token);
        Task<IRestResponse<T>> ExecuteTaskRaw<T>(IRestRequest request);
        Task<IRestResponse<T>> ExecuteTaskRaw<T>(IRestRequest request, CancellationToken token);

        Task<IRestResponse> ExecuteAsync(IRestRequest request, CancellationToken token);
        Task<IRestResponse> ExecuteAsync(IRestRequest request, CancellationToken token, RestSharp.Method httpMethod);
        Task<IRestResponse> ExecuteAsync(IRestRequest request);
        Task<IRestResponse> ExecuteTaskAsync(IRestRequest request);
        Task<IRestResponse> ExecuteTaskAsync(IRestRequest request, CancellationToken token);
        Task<IRestResponse> ExecuteTaskRaw(IRestRequest request);
        Task<IRestResponse> ExecuteTaskRaw(IRestRequest request, CancellationToken token);
    }

    internal interface IHttpRequestFactory
    {
        /// <summary>
        /// Each Create method runs the caller's Action against an IRequestOptions and returns an
        /// HttpWebRequest for one HTTP verb. The two extra methods also take a path or a full URL.
        /// </summary>
        HttpWebRequest CreateGetRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreatePostRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreatePutRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreateDeleteRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreateHeadRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreateOptionsRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreatePatchRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreateTraceRequest(Action<IRequestOptions> configure);
        HttpWebRequest CreateRequestWithPath(Action<IRequestOptions> configure, string path);
        HttpWebRequest CreateRequestWithUrl(Action<IRequestOptions> configure, string url);

        /// <summary>
        /// The methods below return IRequestOptions presets for a verb, an Accept type, a header or
        /// a query. They take no callback.
        /// </summary>
        IRequestOptions GetOptions();
        IRequestOptions PostOptions();
        IRequestOptions PutOptions();
        IRequestOptions DeleteOptions();
        IRequestOptions HeadOptions();
        IRequestOptions PatchOptions();
        IRequestOptions AcceptJson();
        IRequestOptions AcceptXml();
        IRequestOptions WithHeader(string header);
        IRequestOptions WithQuery(string query);
    }

    internal interface IAuthenticator
    {
        void Authenticate(IRestClient client, IRestRequest request);
    }

    /// <summary>
    /// Deserialize&lt;T&gt; parses content into a typed object, while ReadText returns a string
    /// from the same input.
    /// </summary>
    internal interface IContentDeserializer
    {
        T Deserialize<T>(string content);
        string ReadText(string content);
    }
}
