using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge {
	/// <summary>
	/// Calls that return IApiClient return the client itself so they can be chained; overloads
	/// without a Method or CancellationToken take the default for that parameter.
	/// </summary>
	internal interface IApiClient {
		IApiClient WithHeaders(IValueReader p0);
		RequestHandle ExecuteAsync(IWebRequestBuilder p0, global::System.Action<IApiResponse, RequestHandle> p1);
		RequestHandle ExecuteAsync<T0>(IWebRequestBuilder p0, global::System.Action<IApiResponse<T0>, RequestHandle> p1);
		RequestHandle ExecuteAsync(IWebRequestBuilder p0, global::System.Action<IApiResponse, RequestHandle> p1, global::RestSharp.Method p2);
		RequestHandle ExecuteAsync<T0>(IWebRequestBuilder p0, global::System.Action<IApiResponse<T0>, RequestHandle> p1, global::RestSharp.Method p2);
		IApiResponse<T0> DeserializeResponse<T0>(IApiResponse p0);
		IApiResponse CreateRequest(IWebRequestBuilder p0);
		IApiResponse CreateRequest(IWebRequestBuilder p0, global::RestSharp.Method p1);
		IApiResponse<T0> CreateRequest<T0>(IWebRequestBuilder p0) where T0 : new();
		IApiResponse<T0> CreateRequest<T0>(IWebRequestBuilder p0, global::RestSharp.Method p1) where T0 : new();
		byte[] ReadBytes(IWebRequestBuilder p0);
		byte[] ReadBytes(IWebRequestBuilder p0, bool p1);
		Uri BuildUri(IWebRequestBuilder p0);
		string GetRequestUrl(IWebRequestBuilder p0);
		RequestHandle ExecuteWithName(IWebRequestBuilder p0, global::System.Action<IApiResponse, RequestHandle> p1, string p2);
		RequestHandle ExecuteAsyncWithName(IWebRequestBuilder p0, global::System.Action<IApiResponse, RequestHandle> p1, string p2);
		RequestHandle ExecuteWithName<T0>(IWebRequestBuilder p0, global::System.Action<IApiResponse<T0>, RequestHandle> p1, string p2);
		RequestHandle ExecuteAsyncWithName<T0>(IWebRequestBuilder p0, global::System.Action<IApiResponse<T0>, RequestHandle> p1, string p2);
		void ConfigureHttpRequest(global::System.Action<global::System.Net.HttpWebRequest> p0);
		IApiClient AddParameter(string p0, IValueSink p1);
		IApiClient AddHeader(string p0);
		IApiClient Clear();
		IApiResponse SetResource(IWebRequestBuilder p0, string p1);
		IApiResponse SetResourceAsync(IWebRequestBuilder p0, string p1);
		IApiResponse<T0> SetResource<T0>(IWebRequestBuilder p0, string p1) where T0 : new();
		IApiResponse<T0> SetResourceAsync<T0>(IWebRequestBuilder p0, string p1) where T0 : new();
		global::System.Threading.Tasks.Task<IApiResponse<T0>> GetAsync<T0>(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> GetAsync<T0>(IWebRequestBuilder p0, global::RestSharp.Method p1);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> GetAsync<T0>(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> PostAsync<T0>(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> PostAsync<T0>(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> DeleteAsync<T0>(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse<T0>> DeleteAsync<T0>(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
		global::System.Threading.Tasks.Task<IApiResponse> GetAsync(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
		global::System.Threading.Tasks.Task<IApiResponse> GetAsync(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1, global::RestSharp.Method p2);
		global::System.Threading.Tasks.Task<IApiResponse> GetAsync(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse> PostAsync(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse> PostAsync(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
		global::System.Threading.Tasks.Task<IApiResponse> DeleteAsync(IWebRequestBuilder p0);
		global::System.Threading.Tasks.Task<IApiResponse> DeleteAsync(IWebRequestBuilder p0, global::System.Threading.CancellationToken p1);
	}
	internal interface ITypeResolver {
		TypeContract ResolveType(Type p0);
	}
	internal interface IQueryBuilder : IChainable {
		IChainable WithPath(string p0);
		IChainable WithQuery(string p0);
		IChainable WithBody(string p0);
		IChainable WithHeader(string p0);
		IChainable WithCookie(string p0);
		IChainable WithParameters(string p0, string p1, string p2);
		IChainable WithPathSegments(string p0, string p1, string p2, string p3);
		IChainable WithPair(string p0, string p1);
		IResourceRequest BuildResource(string p0);
		IResourceRequest BuildResource(string p0, string p1);
		IChainable WithValues(string p0, string p1);
		IChainable WithValues(string p0, string p1, string p2);
	}
	internal interface IClientAuthenticator
	{
		void Authenticate(IApiClient client, IWebRequestBuilder request);
	}
}
