/*
 * Declares a request client built on RestSharp types. Each request takes a ResourceSpec and does
 * one of three things: returns an IServiceResponse directly, returns a Task of one, or returns a
 * RequestBuilder and passes the response to a callback. Most calls come in untyped and typed
 * pairs, where the typed form yields IServiceResponse<T0>. Many add a RestSharp Method or a
 * CancellationToken as an extra argument.
 */
using RestSharp;
using System;
using System.Net;

namespace AircraftSystems
{
    internal interface IApiClient
    {
        /// <summary>
        /// Returns IApiClient, so configuration calls such as this one and UseDeserializer can be
        /// chained.
        /// </summary>
        IApiClient WithConfig(IFormatProvider p0);

        /// <summary>
        /// The callback receives a response and a RequestBuilder, and the call itself also returns
        /// a RequestBuilder.
        /// </summary>
        RequestBuilder Execute(ResourceSpec p0, Action<IServiceResponse, RequestBuilder> p1);

        RequestBuilder Execute<T0>(ResourceSpec p0, Action<IServiceResponse<T0>, RequestBuilder> p1);

        RequestBuilder Execute(ResourceSpec p0, Action<IServiceResponse, RequestBuilder> p1, Method p2);

        RequestBuilder Execute<T0>(ResourceSpec p0, Action<IServiceResponse<T0>, RequestBuilder> p1, Method p2);

        IServiceResponse<T0> ReadAs<T0>(IServiceResponse p0);

        IApiClient UseDeserializer(Func<string, string> p0);

        /// <summary>
        /// Works like UseDeserializer, but the function also receives a System.Text.Encoding
        /// alongside the string.
        /// </summary>
        IApiClient UseDeserializerWithEncoding(Func<string, System.Text.Encoding, string> p0);

        IServiceResponse Send(ResourceSpec p0);

        IServiceResponse Send(ResourceSpec p0, Method p1);

        /// <summary>
        /// The new() constraint requires T0 to be a non-abstract type with a public parameterless
        /// constructor.
        /// </summary>
        IServiceResponse<T0> Send<T0>(ResourceSpec p0) where T0 : new();

        IServiceResponse<T0> Send<T0>(ResourceSpec p0, Method p1) where T0 : new();

        byte[] GetBytes(ResourceSpec p0);

        byte[] GetBytes(ResourceSpec p0, bool p1);

        Uri BuildUri(ResourceSpec p0);

        string GetUrl(ResourceSpec p0);

        /// <summary>
        /// Build and BuildFrom share one signature, each adding a string after the callback; the
        /// typed forms mirror them.
        /// </summary>
        RequestBuilder Build(ResourceSpec p0, Action<IServiceResponse, RequestBuilder> p1, string p2);

        RequestBuilder BuildFrom(ResourceSpec p0, Action<IServiceResponse, RequestBuilder> p1, string p2);

        RequestBuilder Build<T0>(ResourceSpec p0, Action<IServiceResponse<T0>, RequestBuilder> p1, string p2);

        RequestBuilder BuildFrom<T0>(ResourceSpec p0, Action<IServiceResponse<T0>, RequestBuilder> p1, string p2);

        void ConfigureHttp(Action<HttpWebRequest> p0);

        /// <summary>
        /// Calling this overload raises a compiler warning; the next overload takes a
        /// Func&lt;IValueConverter&gt; instead of a single instance.
        /// </summary>
        [Obsolete("Use the overload that accepts a factory delegate")]
        void SetClientFactory(string p0, IValueConverter p1);

        void SetClientFactory(string p0, Func<IValueConverter> p1);

        void Authenticate(string p0);

        void Reset();

        /// <summary>
        /// SendRaw and FetchRaw take a string beside the ResourceSpec, and their typed forms again
        /// require new().
        /// </summary>
        IServiceResponse SendRaw(ResourceSpec p0, string p1);

        IServiceResponse FetchRaw(ResourceSpec p0, string p1);

        IServiceResponse<T0> SendRaw<T0>(ResourceSpec p0, string p1) where T0 : new();

        IServiceResponse<T0> FetchRaw<T0>(ResourceSpec p0, string p1) where T0 : new();

        /// <summary>
        /// Only GetAsync has overloads taking a Method: the typed form takes it in place of the
        /// token, and the untyped form takes it after the token.
        /// </summary>
        System.Threading.Tasks.Task<IServiceResponse<T0>> GetAsync<T0>(ResourceSpec p0, System.Threading.CancellationToken p1);

        System.Threading.Tasks.Task<IServiceResponse<T0>> GetAsync<T0>(ResourceSpec p0, Method p1);

        System.Threading.Tasks.Task<IServiceResponse<T0>> GetAsync<T0>(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse<T0>> ExecuteAsync<T0>(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse<T0>> ExecuteAsync<T0>(ResourceSpec p0, System.Threading.CancellationToken p1);

        System.Threading.Tasks.Task<IServiceResponse<T0>> FetchAsync<T0>(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse<T0>> FetchAsync<T0>(ResourceSpec p0, System.Threading.CancellationToken p1);

        System.Threading.Tasks.Task<IServiceResponse> GetAsync(ResourceSpec p0, System.Threading.CancellationToken p1);

        System.Threading.Tasks.Task<IServiceResponse> GetAsync(ResourceSpec p0, System.Threading.CancellationToken p1, Method p2);

        System.Threading.Tasks.Task<IServiceResponse> GetAsync(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse> ExecuteAsync(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse> ExecuteAsync(ResourceSpec p0, System.Threading.CancellationToken p1);

        System.Threading.Tasks.Task<IServiceResponse> FetchAsync(ResourceSpec p0);

        System.Threading.Tasks.Task<IServiceResponse> FetchAsync(ResourceSpec p0, System.Threading.CancellationToken p1);
    }
}
