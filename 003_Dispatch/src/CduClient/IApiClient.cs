/*
 * Declares an HTTP API client built on RestSharp's Method and .NET's HttpWebRequest. Setup calls
 * such as UsePipeline, UseSerializer and UseDecoder return the client itself, so they can be
 * chained before requests are made. A request can then run blocking and return a response, run
 * with a callback and return an IApiCall handle, or run as a Task, some forms with a
 * CancellationToken. Overloads that take a Method fix the HTTP verb, and the others leave the verb
 * to the implementation.
 */
using System;
using System.Text;
using System.Net;
using RestSharp;
using System.Threading;
using System.Threading.Tasks;
using RestSharp.Extensions;

namespace CduClient
{
    internal interface IApiClient
    {
        IApiClient UsePipeline(IRequestPipeline pipeline);

        IApiCall Execute(IApiRequest request, Action<IWebResponse, IApiCall> callback);

        IApiCall Execute<T>(IApiRequest request, Action<IWebResponse<T>, IApiCall> callback);

        IApiCall Execute(IApiRequest request, Action<IWebResponse, IApiCall> callback, Method method);

        IApiCall Execute<T>(IApiRequest request, Action<IWebResponse<T>, IApiCall> callback, Method method);

        IWebResponse<T> CastResponse<T>(IWebResponse response);

        IApiClient UseSerializer(Func<string, string> serializer);

        /// <summary>
        /// The decoder takes the raw text and an Encoding and returns the decoded text.
        /// </summary>
        IApiClient UseDecoder(Func<string, Encoding, string> decoder);

        IWebResponse Send(IApiRequest request);

        IWebResponse Send(IApiRequest request, Method method);

        /// <summary>
        /// These blocking typed forms require T to have a public parameterless constructor, and the
        /// callback and Task forms do not.
        /// </summary>
        IWebResponse<T> Send<T>(IApiRequest request) where T : new();
        IWebResponse<T> Send<T>(IApiRequest request, Method method) where T : new();

        byte[] DownloadData(IApiRequest request);

        byte[] DownloadData(IApiRequest request, bool throwOnError);

        /// <summary>
        /// BuildUri returns a Uri and BuildUrlString returns plain text, both built from the same
        /// request.
        /// </summary>
        Uri BuildUri(IApiRequest request);

        string BuildUrlString(IApiRequest request);

        IApiCall ExecuteNamed(IApiRequest request, Action<IWebResponse, IApiCall> callback, string name);

        IApiCall ExecuteNamedWithHandler(IApiRequest request, Action<IWebResponse, IApiCall> callback, string name);

        IApiCall ExecuteNamed<T>(IApiRequest request, Action<IWebResponse<T>, IApiCall> callback, string name);

        IApiCall ExecuteNamedWithHandler<T>(IApiRequest request, Action<IWebResponse<T>, IApiCall> callback, string name);

        /// <summary>
        /// The delegate receives the underlying HttpWebRequest, so callers can set raw request
        /// properties on it.
        /// </summary>
        void ConfigureRequest(Action<HttpWebRequest> configure);

        /// <summary>
        /// Marked Obsolete, so calls still compile but raise a warning; the factory overload below
        /// is the named replacement.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void AddParameter(string name, IRequestOptions options);

        void AddParameter(string name, Func<IRequestOptions> factory);

        void SetBaseUrl(string url);

        void ClearHandlers();

        IWebResponse GetResponse(IApiRequest request, string name);

        IWebResponse Fetch(IApiRequest request, string name);

        IWebResponse<T> GetResponse<T>(IApiRequest request, string name) where T : new();
        IWebResponse<T> Fetch<T>(IApiRequest request, string name) where T : new();

        /// <summary>
        /// Task overloads without a token give the caller no way to cancel the call.
        /// </summary>
        Task<IWebResponse<T>> ExecuteAsync<T>(IApiRequest request, CancellationToken token);

        Task<IWebResponse<T>> ExecuteAsync<T>(IApiRequest request, Method method);

        Task<IWebResponse<T>> ExecuteAsync<T>(IApiRequest request);

        Task<IWebResponse<T>> GetAsync<T>(IApiRequest request);

        Task<IWebResponse<T>> GetAsync<T>(IApiRequest request, CancellationToken token);

        Task<IWebResponse<T>> DeleteAsync<T>(IApiRequest request);

        Task<IWebResponse<T>> DeleteAsync<T>(IApiRequest request, CancellationToken token);

        Task<IWebResponse> ExecuteAsync(IApiRequest request, CancellationToken token);

        Task<IWebResponse> ExecuteAsync(IApiRequest request, CancellationToken token, Method method);

        Task<IWebResponse> ExecuteAsync(IApiRequest request);

        Task<IWebResponse> GetAsync(IApiRequest request);

        Task<IWebResponse> GetAsync(IApiRequest request, CancellationToken token);

        Task<IWebResponse> DeleteAsync(IApiRequest request);

        Task<IWebResponse> DeleteAsync(IApiRequest request, CancellationToken token);
    }
}
