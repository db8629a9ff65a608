/*
 * Declares contracts, enums and one struct for the interop layer: record providers ranked by an
 * int priority, log4net filter and appender hooks, an HTTP client context typed with RestSharp
 * methods, and several status and flag enums. None of these types carries behaviour of its own.
 * Implementers supply the logic, and callers switch on or combine the enum values. Several
 * configuration methods on the HTTP context return the context itself, so setup calls can be
 * chained before a request runs.
 */
using log4net;
using System;
using System.Net;
using System.Text;

namespace FlightSimInterop
{
	/// <summary>
	/// Implementers supply a FlightRecord along with an int priority and a text description. The
	/// order in which priorities are compared is left to callers.
	/// </summary>
	internal interface IRecordProvider
	{
		int GetPriority();

		FlightRecord GetRecord();

		string GetDescription();
	}

	internal enum SourceDescriptor
	{
		/// <summary>
		/// Green starts at 1, so Amber is 2, Red 3 and None 4. A default SourceDescriptor is 0,
		/// which matches no named member.
		/// </summary>
		Green = 1,
		Amber,
		Red,
		None
	}

	internal interface ILoggingFilter : AppenderBase
	{
		/// <summary>
		/// Returns Deny (-1), Neutral (0) or Accept (1) for a single log4net event.
		/// </summary>
		FilterDecision Decide(log4net.Core.LoggingEvent loggingEvent);
	}

	internal enum ClearanceFlags
	{
		/// <summary>
		/// Each value is a distinct power of two, so several can be OR-ed into one value and tested
		/// with AND. CHANGED_ALT takes 2 implicitly after IFR = 1.
		/// </summary>
		IFR = 1,
		CHANGED_ALT,
		CHANGED_HDG = 4,
		LEFTTURN = 8,
		ATCLEAREDALT = 0x10,
		ASSIGNALTONMISSED = 0x20,
		INFLIGHTIFRREQUEST = 0x40,
		FIRSTAPPROACHASSIGNMENT = 0x80,
		DECLAREDPUBLISHEDMISSED = 0x100,
		ARRIVALDESCENT = 0x200
	}

	internal enum GroundStatus
	{
		/// <summary>
		/// Members count up from 0, so NONE is also the default value of a GroundStatus.
		/// </summary>
		NONE,
		HOLDSHORT,
		TAXI_AND_HOLD,
		CLEARED,
		OUT_OF_AREA
	}

	internal enum SchemaVersion
	{
		/// <summary>
		/// This is the only member, and casting it to int yields 50.
		/// </summary>
		version = 50
	}

	internal interface IRouteInfo
	{
		string Identifier { get; }

		bool IsDirect { get; }

		string Destination { get; }
	}

	internal interface ILabeled
	{
		string Label { get; set; }
	}

	/// <summary>
	/// AddHeader, WithRequestTransform and WithContentReader return the context, so they can be
	/// chained before Execute or CreateRequest.
	/// </summary>
	internal interface IHttpClientContext
	{
		IHttpClientContext AddHeader(ITextFormatter p0);

		/// <summary>
		/// Execute hands the response and an ApiResponse to the callback and returns an
		/// ApiResponse. The other overloads add a RestSharp.Method or a string argument.
		/// </summary>
		ApiResponse Execute(HttpRequestInfo p0, Action<IHttpResponse, ApiResponse> p1);

		ApiResponse Execute<T0>(HttpRequestInfo p0, Action<IHttpResponse<T0>, ApiResponse> p1);

		ApiResponse Execute(HttpRequestInfo p0, Action<IHttpResponse, ApiResponse> p1, RestSharp.Method p2);

		ApiResponse Execute<T0>(HttpRequestInfo p0, Action<IHttpResponse<T0>, ApiResponse> p1, RestSharp.Method p2);

		IHttpResponse<T0> AsTyped<T0>(IHttpResponse p0);

		IHttpClientContext WithRequestTransform(Func<string, string> p0);

		IHttpClientContext WithContentReader(Func<string, Encoding, string> p0);

		IHttpResponse CreateRequest(HttpRequestInfo p0);

		IHttpResponse CreateRequest(HttpRequestInfo p0, RestSharp.Method p1);

		/// <summary>
		/// The new() constraint means T0 needs a public parameterless constructor.
		/// </summary>
		IHttpResponse<T0> CreateRequest<T0>(HttpRequestInfo p0) where T0 : new();

		IHttpResponse<T0> CreateRequest<T0>(HttpRequestInfo p0, RestSharp.Method p1) where T0 : new();

		byte[] DownloadBytes(HttpRequestInfo p0);

		byte[] DownloadBytes(HttpRequestInfo p0, bool p1);

		System.Uri BuildUri(HttpRequestInfo p0);

		string BuildUriString(HttpRequestInfo p0);

		ApiResponse Execute(HttpRequestInfo p0, Action<IHttpResponse, ApiResponse> p1, string p2);

		ApiResponse ExecuteNamed(HttpRequestInfo p0, Action<IHttpResponse, ApiResponse> p1, string p2);

		ApiResponse Execute<T0>(HttpRequestInfo p0, Action<IHttpResponse<T0>, ApiResponse> p1, string p2);

		ApiResponse ExecuteNamed<T0>(HttpRequestInfo p0, Action<IHttpResponse<T0>, ApiResponse> p1, string p2);

		void ConfigureRequest(Action<HttpWebRequest> p0);

		/// <summary>
		/// Callers of this overload get an Obsolete build warning. The overload below takes a
		/// factory delegate for the converter instead.
		/// </summary>
		[Obsolete("Use the overload that accepts a factory delegate")]
		void UseClient(string p0, IValueConverter p1);

		void UseClient(string p0, Func<IValueConverter> p1);

		void SetBaseUrl(string p0);

		void Reset();

		IHttpResponse BuildRequest(HttpRequestInfo p0, string p1);

		IHttpResponse BuildRequestFor(HttpRequestInfo p0, string p1);

		IHttpResponse<T0> BuildRequest<T0>(HttpRequestInfo p0, string p1) where T0 : new();

		IHttpResponse<T0> BuildRequestFor<T0>(HttpRequestInfo p0, string p1) where T0 : new();

		/// <summary>
		/// These Task-returning variants mirror the synchronous calls, and some of them also accept
		/// a caller's CancellationToken.
		/// </summary>
		System.Threading.Tasks.Task<IHttpResponse<T0>> ExecuteAsync<T0>(HttpRequestInfo p0, System.Threading.CancellationToken p1);

		System.Threading.Tasks.Task<IHttpResponse<T0>> ExecuteAsync<T0>(HttpRequestInfo p0, RestSharp.Method p1);

		System.Threading.Tasks.Task<IHttpResponse<T0>> ExecuteAsync<T0>(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse<T0>> GetAsync<T0>(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse<T0>> GetAsync<T0>(HttpRequestInfo p0, System.Threading.CancellationToken p1);

		System.Threading.Tasks.Task<IHttpResponse<T0>> PostAsync<T0>(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse<T0>> PostAsync<T0>(HttpRequestInfo p0, System.Threading.CancellationToken p1);

		System.Threading.Tasks.Task<IHttpResponse> ExecuteAsync(HttpRequestInfo p0, System.Threading.CancellationToken p1);

		System.Threading.Tasks.Task<IHttpResponse> ExecuteAsync(HttpRequestInfo p0, System.Threading.CancellationToken p1, RestSharp.Method p2);

		System.Threading.Tasks.Task<IHttpResponse> ExecuteAsync(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse> GetAsync(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse> GetAsync(HttpRequestInfo p0, System.Threading.CancellationToken p1);

		System.Threading.Tasks.Task<IHttpResponse> PostAsync(HttpRequestInfo p0);

		System.Threading.Tasks.Task<IHttpResponse> PostAsync(HttpRequestInfo p0, System.Threading.CancellationToken p1);
	}

	internal interface IBufferedAppender
	{
		void Flush();

		void Append(log4net.Core.LoggingEvent p0);
	}

	internal enum ValidationState
	{
		/// <summary>
		/// Initializing is 0 and is therefore the default ValidationState.
		/// </summary>
		Initializing,
		Error,
		Valid
	}

	internal interface ILogSink2
	{
		void Write(Type p0, RawEvent p1, object p2, Exception p3);

		void Write(log4net.Core.LoggingEvent p0);

		bool IsEnabledFor(RawEvent p0);
	}

	internal enum OperationResult4
	{
		/// <summary>
		/// COMPLETED is 0 and is therefore the default value.
		/// </summary>
		COMPLETED,
		FAILED
	}

	/// <summary>
	/// This is a value type with seven separate byte fields and an int Length, so assigning or
	/// passing it copies every field.
	/// </summary>
	internal struct ByteSequence
	{
		public byte Part1;
		public byte Part2;
		public byte Part3;
		public byte Part4;
		public byte Part5;
		public byte Part6;
		public byte Part7;
		public int Length;
	}

	public interface ITypeMapper
	{
		TypeMapping GetMapping(Type p0);
	}

	public enum TimestampKind2
	{
		/// <summary>
		/// Local is 0 and is therefore the default TimestampKind2.
		/// </summary>
		Local,
		Utc,
		Unspecified,
		RoundtripKind
	}

	internal enum FilterDecision
	{
		/// <summary>
		/// Deny is set to -1, so Neutral becomes 0 and Accept 1. A default FilterDecision is
		/// therefore Neutral.
		/// </summary>
		Deny = -1,
		Neutral,
		Accept
	}

	internal interface IHealthCheck
	{
		/// <summary>
		/// Checking health and recovering are separate calls, and nothing here requires them to be
		/// called in a particular order.
		/// </summary>
		bool IsHealthy();

		void Recover();
	}

	internal interface IXmlNodeReader
	{
		bool IsEmpty();

		object ReadValue();

		System.Xml.Linq.XElement ReadElement(string p0, System.Xml.Linq.XElement p1);
	}
}
