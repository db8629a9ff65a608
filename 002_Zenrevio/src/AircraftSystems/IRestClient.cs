/*
 * Declares the REST client contract. A client is configured through chainable calls that return
 * IRestClient, and an IRestRequest is then run synchronously, through callbacks that receive a
 * RestTaskHandle, or as Tasks. Most operations come in pairs: the generic form yields
 * IRestResponse<T0> and the untyped form yields IRestResponse. The HTTP method is given as a
 * RestSharp.Method value, as a string, or not at all, depending on the overload.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace AircraftSystems
{
    internal interface IRestClient
    {
        /// <summary>
        /// Returns an IRestClient so that configuration calls such as WithBaseUrl can be chained
        /// after it.
        /// </summary>
        IRestClient UseAuthenticator(IAuthenticator authenticator);

        /// <summary>
        /// The callback overloads return a RestTaskHandle and also pass a RestTaskHandle to the
        /// callback along with the response.
        /// </summary>
        RestTaskHandle ExecuteAsync(IRestRequest request, Action<IRestResponse, RestTaskHandle> callback);
        RestTaskHandle ExecuteAsync<T0>(IRestRequest request, Action<IRestResponse<T0>, RestTaskHandle> callback);
        RestTaskHandle ExecuteAsync(IRestRequest request, Action<IRestResponse, RestTaskHandle> callback, RestSharp.Method httpMethod);
        RestTaskHandle ExecuteAsync<T0>(IRestRequest request, Action<IRestResponse<T0>, RestTaskHandle> callback, RestSharp.Method httpMethod);

        /// <summary>
        /// Takes an untyped IRestResponse and yields IRestResponse&lt;T0&gt;, so a raw response can
        /// be read as a typed one.
        /// </summary>
        IRestResponse<T0> Deserialize<T0>(IRestResponse response);

        IRestResponse Execute(IRestRequest request);
        IRestResponse Execute(IRestRequest request, RestSharp.Method httpMethod);
        /// <summary>
        /// The generic synchronous overloads require T0 to have a public parameterless constructor,
        /// and so do the generic FetchResponse pair further down.
        /// </summary>
        IRestResponse<T0> Execute<T0>(IRestRequest request) where T0 : new();
        IRestResponse<T0> Execute<T0>(IRestRequest request, RestSharp.Method httpMethod) where T0 : new();

        byte[] DownloadData(IRestRequest request);
        /// <summary>
        /// This overload adds a throwOnError flag; the one-argument form does not take that choice
        /// from the caller.
        /// </summary>
        byte[] DownloadData(IRestRequest request, bool throwOnError);

        Uri BuildUri(IRestRequest request);
        string BuildUriString(IRestRequest request);

        /// <summary>
        /// These overloads name the HTTP method as a string rather than as a RestSharp.Method
        /// value.
        /// </summary>
        RestTaskHandle ExecuteAsyncNamed(IRestRequest request, Action<IRestResponse, RestTaskHandle> callback, string httpMethod);
        RestTaskHandle ExecuteAsyncResource(IRestRequest request, Action<IRestResponse, RestTaskHandle> callback, string httpMethod);
        RestTaskHandle ExecuteAsyncNamed<T0>(IRestRequest request, Action<IRestResponse<T0>, RestTaskHandle> callback, string httpMethod);
        RestTaskHandle ExecuteAsyncResource<T0>(IRestRequest request, Action<IRestResponse<T0>, RestTaskHandle> callback, string httpMethod);

        /// <summary>
        /// Takes an Action over HttpWebRequest, which gives callers access to the System.Net
        /// request object.
        /// </summary>
        void ConfigureRequest(Action<HttpWebRequest> configurator);

        IRestClient WithBaseUrlAndDeserializer(string baseUrl, IDeserializer deserializer);
        IRestClient WithBaseUrl(string baseUrl);
        IRestClient UseDefaultSerializers();

        IRestResponse FetchResponse(IRestRequest request, string httpMethod);
        IRestResponse FetchResponseRaw(IRestRequest request, string httpMethod);
        IRestResponse<T0> FetchResponse<T0>(IRestRequest request, string httpMethod) where T0 : new();
        IRestResponse<T0> FetchResponseRaw<T0>(IRestRequest request, string httpMethod) where T0 : new();

        /// <summary>
        /// Task-based overloads; the ones that take a CancellationToken let a caller cancel the
        /// pending request.
        /// </summary>
        Task<IRestResponse<T0>> ExecuteTaskAsync<T0>(IRestRequest request, CancellationToken token);
        Task<IRestResponse<T0>> ExecuteTaskAsync<T0>(IRestRequest request, RestSharp.Method httpMethod);
        Task<IRestResponse<T0>> ExecuteTaskAsync<T0>(IRestRequest request);
        Task<IRestResponse<T0>> ExecuteGetTaskAsync<T0>(IRestRequest request);
        Task<IRestResponse<T0>> ExecuteGetTaskAsync<T0>(IRestRequest request, CancellationToken token);
        Task<IRestResponse<T0>> PostTaskAsync<T0>(IRestRequest request);
        Task<IRestResponse<T0>> PostTaskAsync<T0>(IRestRequest request, CancellationToken token);

        Task<IRestResponse> ExecuteTaskAsync(IRestRequest request, CancellationToken token);
        Task<IRestResponse> ExecuteTaskAsync(IRestRequest request, CancellationToken token, RestSharp.Method httpMethod);
        Task<IRestResponse> ExecuteTaskAsync(IRestRequest request);
        Task<IRestResponse> ExecuteGetTaskAsync(IRestRequest request);
        Task<IRestResponse> ExecuteGetTaskAsync(IRestRequest request, CancellationToken token);
        Task<IRestResponse> PostTaskAsync(IRestRequest request);
        Task<IRestResponse> PostTaskAsync(IRestRequest request, CancellationToken token);
    }
}
