/*
 * Declares the enums, interfaces, delegates and fixed-layout structs that the FlightSimInterop
 * code refers to. It holds no logic, only contracts and data shapes. The enums give their numbers
 * either by declaration order or explicitly, so reordering or inserting members can change stored
 * or compared integers. The Pack = 1 structs set their fields out in declaration order with no
 * padding. ValueUnion lets one block of memory be read as several different types.
 */
using log4net.Core;
using BeldaLor;
using CyvoTor;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FlightSimInterop
{
	/// <summary>
	/// Members take 0 through 7 by position, so PKTTYPE_INITREQUEST is 0 and PKTTYPE_RADIOMESSAGE
	/// is 7; inserting a member shifts every later value.
	/// </summary>
	internal enum PacketType : int
	{
		PKTTYPE_INITREQUEST,
		PKTTYPE_DELETENOTIFY,
		PKTTYPE_FLIGHTPLANFILE,
		PKTTYPE_AUTOTUNE,
		PKTTYPE_MENUUPDATE,
		PKTTYPE_SELECTAIRPORT,
		PKTTYPE_SELECTRUNWAY,
		PKTTYPE_RADIOMESSAGE
	}

	public interface IProviderResolver
	{
		ProviderHandle ResolveProvider(Type p0);
	}

	/// <summary>
	/// Pending is 0, so a default-initialized TaskState reads as Pending.
	/// </summary>
	internal enum TaskState : int
	{
		Pending,
		Succeeded,
		Faulted,
		Canceled
	}

	internal interface IStringProcessor
	{
		void Initialize();

		string ConvertInput(string p0);

		string ConvertOutput(string p0);
	}

	/// <summary>
	/// Each member carries its operator symbol in a System.ComponentModel DescriptionAttribute, so
	/// code can read that text through reflection instead of the member name.
	/// </summary>
	internal enum ComparisonOperator : int
	{
		[Description(">")]
		GreaterThan,
		[Description(">=")]
		GreaterThanOrEqualTo,
		[Description("<")]
		LesserThan,
		[Description("<=")]
		LesserThanOrEqualTo,
		[Description("=")]
		EqualTo,
		[Description("!=")]
		NotEqualTo
	}

	/// <summary>
	/// Every field starts at offset 0, so all of them share the same bytes and writing one
	/// overwrites the others. The struct is at least as large as its largest member.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 8)]
	internal struct ValueUnion
	{
		[FieldOffset(0)]
		public uint UIntValue;

		[FieldOffset(0)]
		public int IntValue;

		/// <summary>
		/// Occupies exactly the same four bytes as IntValue, so the two always hold the same value.
		/// </summary>
		[FieldOffset(0)]
		public int IntAlias;

		/// <summary>
		/// Reads the same bits as IntValue reinterpreted as an IEEE single, with no numeric
		/// conversion; writing IntValue = 1 makes FloatValue a tiny denormal, not 1.0.
		/// </summary>
		[FieldOffset(0)]
		public float FloatValue;

		/// <summary>
		/// Spans eight bytes, so writing only a 4-byte field such as UIntValue changes the
		/// low-order half on little-endian hardware and leaves the rest as it was.
		/// </summary>
		[FieldOffset(0)]
		public double DoubleValue;

		[FieldOffset(0)]
		public CompositeData CompositeValue;

		[FieldOffset(0)]
		public PositionVector ComplexValue;

		[FieldOffset(0)]
		public DataBlock BlockValue;

		[FieldOffset(0)]
		public VersionInfo RecordValue;

		[FieldOffset(0)]
		public SurfaceReport ItemValue;
	}

	public enum TimeKindMode : int
	{
		Local,
		Utc,
		Unspecified,
		RoundtripKind
	}

	[ImplementationType(typeof(EventFormatter))]
	internal interface IEventFormatter
	{
		object FormatEvent(LoggingEvent p0);
	}

	internal enum ParameterLocation : int
	{
		Cookie,
		GetOrPost,
		UrlSegment,
		HttpHeader,
		RequestBody,
		QueryString,
		QueryStringWithoutEncode
	}

	internal interface IInitializable
	{
		void Initialize();
	}

	internal enum SignalColor : int
	{
		/// <summary>
		/// Numbering starts at 1: Green = 1, Amber = 2, Red = 3, None = 4. default(SignalColor) is
		/// therefore 0, which matches no named member.
		/// </summary>
		Green = 1,
		Amber,
		Red,
		None = 4
	}

	internal interface IHasLabel
	{
		string Label { get; }
	}

	internal enum SimulatorVersion : int
	{
		/// <summary>
		/// Values run by position from FSX_SP2 = 0 through FSW = 16; adding a version in the middle
		/// renumbers every member after it.
		/// </summary>
		FSX_SP2 = 0,
		FSX_RTM,
		Prepar3Dv1_4,
		Prepar3Dv2_0,
		Prepar3Dv2_1,
		Prepar3Dv2_2,
		Prepar3Dv2_3,
		Prepar3Dv2_4,
		Prepar3Dv2_5,
		Prepar3Dv3_0,
		Prepar3Dv3_1,
		Prepar3Dv3_2,
		Prepar3Dv3_3,
		Prepar3Dv3_4,
		Prepar3Dv4_0,
		Prepar3Dv4_1,
		FSW
	}

	internal interface IXmlNameStore
	{
		void Load(XElement p0);

		string[] GetNames();

		void SetNames(string[] p0);
	}

	internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);

	/// <summary>
	/// With Pack = 1 there is no padding. Four ushorts (8 bytes), three shorts (6), two bytes (2)
	/// and three ushorts (6) give 22 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct GuidLayout
	{
		public ushort Data1;

		public ushort Data2;

		public ushort Data3;

		public ushort Data4;

		public short Data5;

		public short Data6;

		public short Data7;

		public byte Data8;

		public byte Data9;

		public ushort Data10;

		public ushort Data11;

		public ushort Data12;
	}

	internal enum FlightPhase : int
	{
		PreFlight,
		Takeoff,
		Climb,
		Cruise,
		Descent,
		Approach,
		GA,
		Done
	}

	internal interface IXmlElementProvider
	{
		IEnumerable<XElement> GetElements();
	}

	/// <summary>
	/// Header is followed immediately by Payload with no padding between them, and Payload can be
	/// read through any of ValueUnion's overlapping fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct MessageEnvelope
	{
		public AtcParameterType Header;

		public ValueUnion Payload;
	}

	/// <summary>
	/// Error is 0, so an uninitialized ErrorAction selects Error.
	/// </summary>
	public enum ErrorAction : int
	{
		Error,
		Ignore,
		Serialize
	}

	internal enum CompressStatus : int
	{
		NeedMore,
		BlockDone,
		FinishStarted,
		FinishDone
	}

	/// <summary>
	/// Because of params, callers can pass the arguments inline or as a ready-made object array.
	/// </summary>
	internal delegate T1 DynamicInvoker<T0, T1>(T0 target, params object[] args);

	internal interface IMapItem
	{
		double GetLatitude();

		double GetLongitude();

		MapItem.MapItemType GetItemType();

		string GetName();
	}

	/// <summary>
	/// GetEntityIndex returns int?, so callers must handle a null result before using it as an
	/// index.
	/// </summary>
	internal interface IEntityIndicatorBus : IPanelControl
	{
		int? GetEntityIndex(GlobalEntityId p0);

		void SetIndicatorState(GlobalEntityId p0, IndicatorState p1);

		void SetIndicatorFlag(GlobalEntityId p0, bool p1);

		void SetEntityLevel(GlobalEntityId p0, double p1);

		void SetIndicatorLevel(GlobalEntityId p0, double p1);

		void SetIndicatorPair(GlobalEntityId p0, bool p1, bool p2);
	}

	/// <summary>
	/// Being [Flags], values combine bitwise: TAGGED | UNBLOCK is 3. DEFAULT is 0, so
	/// x.HasFlag(ItemFlags.DEFAULT) is true for every value.
	/// </summary>
	[Flags]
	internal enum ItemFlags : int
	{
		DEFAULT = 0,
		TAGGED = 1,
		UNBLOCK = 2
	}

	/// <summary>
	/// Pack = 1 places the three int counters directly after Flag20 and the three trailing bytes
	/// directly after Counter3, even where that leaves an int off a 4-byte boundary.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FlightDataRecord
	{
		public RecordBlock Block1;

		public RecordBlock Block2;

		public RecordBlock Block3;

		public RecordBlock Block4;

		public RecordBlock Block5;

		public RecordEntry Entry;

		public byte Flag1;

		public byte Flag2;

		public byte Flag3;

		public byte Flag4;

		public byte Flag5;

		public byte Flag6;

		public byte Flag7;

		public byte Flag8;

		public byte Flag9;

		public byte Flag10;

		public byte Flag11;

		public byte Flag12;

		public byte Flag13;

		public byte Flag14;

		public byte Flag15;

		public byte Flag16;

		public byte Flag17;

		public byte Flag18;

		public byte Flag19;

		public byte Flag20;

		public int Counter1;

		public int Counter2;

		public int Counter3;

		public byte Flag21;

		public byte Flag22;

		public byte Flag23;
	}

	/// <summary>
	/// Values are explicit with gaps: 129 to 132 run in sequence, 134 and 135 follow, and 144 and
	/// 255 stand alone. 133 and any value below 129 match no member.
	/// </summary>
	internal enum RequestCode : int
	{
		REQUEST_GET_PARAMETER = 129,
		REQUEST_SET_PARAMETER,
		REQUEST_GET_VARIABLES,
		REQUEST_SET_TARGET,
		REQUEST_CLEAR_ERRORS = 134,
		REQUEST_MOTOR_OFF,
		REQUEST_REINITIALIZE = 144,
		REQUEST_START_BOOTLOADER = 255
	}

	internal interface IStatusProvider
	{
		bool IsReady();

		StatusInfo GetState();
	}

	internal interface IFlightEventHandler
	{
		void Handle(FlightEvent p0);
	}

	/// <summary>
	/// WithOptions, UseTextTransform and UseEncodingTransform return the builder itself, so
	/// configuration calls can be chained.
	/// </summary>
	internal interface IRestRequestBuilder
	{
		IRestRequestBuilder WithOptions(IReportSource p0);

		RequestAsyncHandle Execute(IHttpRequestBuilder p0, Action<IHttpResponse, RequestAsyncHandle> p1);

		RequestAsyncHandle Execute<T0>(IHttpRequestBuilder p0, Action<IHttpResponse<T0>, RequestAsyncHandle> p1);

		RequestAsyncHandle ExecuteAsWithMethod(IHttpRequestBuilder p0, Action<IHttpResponse, RequestAsyncHandle> p1, Method p2);

		RequestAsyncHandle ExecuteAsWithMethod<T0>(IHttpRequestBuilder p0, Action<IHttpResponse<T0>, RequestAsyncHandle> p1, Method p2);

		IHttpResponse<T0> ToTyped<T0>(IHttpResponse p0);

		IRestRequestBuilder UseTextTransform(Func<string, string> p0);

		IRestRequestBuilder UseEncodingTransform(Func<string, Encoding, string> p0);

		IHttpResponse Fetch(IHttpRequestBuilder p0);

		IHttpResponse FetchAsWithMethod(IHttpRequestBuilder p0, Method p1);

		IHttpResponse<T0> Fetch<T0>(IHttpRequestBuilder p0) where T0 : new();

		IHttpResponse<T0> FetchAsWithMethod<T0>(IHttpRequestBuilder p0, Method p1) where T0 : new();

		byte[] FetchBytes(IHttpRequestBuilder p0);

		byte[] FetchBytesOrEmpty(IHttpRequestBuilder p0, bool p1);

		Uri BuildUri(IHttpRequestBuilder p0);

		string BuildUrlText(IHttpRequestBuilder p0);

		RequestAsyncHandle ExecuteNamed(IHttpRequestBuilder p0, Action<IHttpResponse, RequestAsyncHandle> p1, string p2);

		RequestAsyncHandle ExecuteByName(IHttpRequestBuilder p0, Action<IHttpResponse, RequestAsyncHandle> p1, string p2);

		RequestAsyncHandle ExecuteNamed<T0>(IHttpRequestBuilder p0, Action<IHttpResponse<T0>, RequestAsyncHandle> p1, string p2);

		RequestAsyncHandle ExecuteByName<T0>(IHttpRequestBuilder p0, Action<IHttpResponse<T0>, RequestAsyncHandle> p1, string p2);

		void ConfigureWebRequest(Action<HttpWebRequest> p0);

		/// <summary>
		/// Calls to this overload still compile, but with an obsolete warning that points to
		/// AddHandlerFactory.
		/// </summary>
		[Obsolete("Use the overload that accepts a factory delegate")]
		void AddHandler(string p0, IResponseHandler p1);

		void AddHandlerFactory(string p0, Func<IResponseHandler> p1);

		void SetBaseUrl(string p0);

		void Reset();

		IHttpResponse GetResource(IHttpRequestBuilder p0, string p1);

		IHttpResponse PostResource(IHttpRequestBuilder p0, string p1);

		IHttpResponse<T0> GetResource<T0>(IHttpRequestBuilder p0, string p1) where T0 : new();

		IHttpResponse<T0> PostResource<T0>(IHttpRequestBuilder p0, string p1) where T0 : new();

		Task<IHttpResponse<T0>> GetAsync<T0>(IHttpRequestBuilder p0, CancellationToken p1);

		Task<IHttpResponse<T0>> GetAsyncWithMethod<T0>(IHttpRequestBuilder p0, Method p1);

		Task<IHttpResponse<T0>> GetAsyncDefault<T0>(IHttpRequestBuilder p0);

		Task<IHttpResponse<T0>> PostAsync<T0>(IHttpRequestBuilder p0);

		Task<IHttpResponse<T0>> PostAsyncUntypedWithToken<T0>(IHttpRequestBuilder p0, CancellationToken p1);

		Task<IHttpResponse<T0>> PutAsync<T0>(IHttpRequestBuilder p0);

		Task<IHttpResponse<T0>> PutAsyncUntypedWithToken<T0>(IHttpRequestBuilder p0, CancellationToken p1);

		Task<IHttpResponse> GetAsync(IHttpRequestBuilder p0, CancellationToken p1);

		Task<IHttpResponse> GetAsyncUntypedWithMethod(IHttpRequestBuilder p0, CancellationToken p1, Method p2);

		Task<IHttpResponse> GetAsyncDefault(IHttpRequestBuilder p0);

		Task<IHttpResponse> PostAsync(IHttpRequestBuilder p0);

		Task<IHttpResponse> PostAsyncUntypedWithToken(IHttpRequestBuilder p0, CancellationToken p1);

		Task<IHttpResponse> PutAsync(IHttpRequestBuilder p0);

		Task<IHttpResponse> PutAsyncUntypedWithToken(IHttpRequestBuilder p0, CancellationToken p1);
	}

	internal delegate void ArchiveEntryHandler(string entryName, Stream stream);

	/// <summary>
	/// Header comes first and Text is marshaled as an inline fixed character buffer, so SizeConst
	/// sets the struct's unmanaged size rather than the managed string length.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NamedTextRecord
	{
		public AtcParameterType Header;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
		[FixedText]
		public string Text;
	}

	/// <summary>
	/// Three consecutive uints give a 12-byte block with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct CounterBlock
	{
		public uint FirstWord;

		public uint SecondWord;

		public uint ThirdWord;
	}

	/// <summary>
	/// No underlying type is given, so it defaults to int, and the members are numbered MSFS = 0
	/// through SimConnect = 3 by position.
	/// </summary>
	internal enum SimulatorPlatform
	{
		MSFS,
		XPlane,
		Embedded,
		SimConnect
	}
}
