/*
 * Declares shared codes, flags, packed record layouts and interface contracts for the App.Views
 * namespace, with no method bodies. Behaviour lives in whatever implements or consumes these
 * types; here they fix only names, numeric values, field order and signatures. The three Pack = 1
 * structs lay out their fields in declaration order with no padding, so their size is the plain
 * sum of the field sizes. Flag enums are meant to be combined with bitwise OR. Every plain enum
 * except SimEventCode starts at zero, so default(T) is its first member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace App.Views {
	/// <summary>
	/// NONE is 0, so an unset or zero-initialised value reads as NONE.
	/// </summary>
	internal enum FacilityType : int {
		NONE,
		ATIS,
		CLEARANCEDELIVERY,
		GROUND,
		TOWER,
		CENTER,
		APPROACH,
		DEPARTURE,
		FSS,
		CTAF,
		ASOS,
	}

	/// <summary>
	/// Implementers expose a 64-bit identifier through a method rather than a property.
	/// </summary>
	internal interface IIdentified {
		long GetId();
	}

	internal enum StartPositionType : int {
		NONE,
		PARKING,
		RUNWAY,
	}

	/// <summary>
	/// Sequential layout with Pack = 1 makes the struct exactly 12 bytes: three 4-byte fields at
	/// offsets 0, 4 and 8.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct TripleUInt {
		public uint ValueOne;
		public uint ValueTwo;
		public uint ValueThree;
	}

	/// <summary>
	/// Most builder calls return IParentLinked, which this interface itself extends; only the two
	/// Find overloads return IChainableNode instead.
	/// </summary>
	internal interface IQueryBuilder : IParentLinked {
		IParentLinked Select(string p0);
		IParentLinked OrderBy(string p0);
		IParentLinked Where(string p0);
		IParentLinked GroupBy(string p0);
		IParentLinked Include(string p0);
		IParentLinked Filter(string p0, string p1, string p2);
		IParentLinked Compare(string p0, string p1, string p2, string p3);
		IParentLinked Join(string p0, string p1);
		IChainableNode Find(string p0);
		IChainableNode Find(string p0, string p1);
		IParentLinked Sort(string p0, string p1);
		IParentLinked Sort(string p0, string p1, string p2);
	}

	/// <summary>
	/// DEFAULT is 0, so it is the empty set of flags, and testing (value &amp; DEFAULT) is always
	/// false.
	/// </summary>
	[System.Flags]
	internal enum SubscribeFlags : int {
		DEFAULT = 0,
		TAGGED = 1,
	}

	internal enum AsyncStatus : int {
		Pending,
		Succeeded,
		Faulted,
		Canceled,
	}

	internal enum GoalState : int {
		GOAL_PENDING,
		GOAL_COMPLETED,
		GOAL_FAILED,
	}

	[System.Flags]
	internal enum AccessKinds : int {
		/// <summary>
		/// Default combines bits 0, 1 and 2, giving 1 | 2 | 4 = 7.
		/// InstantiatedNoFixedConstructorSignature (8) is left out, so a check against Default does
		/// not include it. C# allows Default to refer to members declared after it.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1 << 0,
		Assign = 1 << 1,
		InstantiatedWithFixedConstructorSignature = 1 << 2,
		InstantiatedNoFixedConstructorSignature = 1 << 3,
	}

	/// <summary>
	/// Each call takes a short token that tells the implementation which pending operation is
	/// meant.
	/// </summary>
	internal interface IResultScheduler {
		AsyncStatus GetStatus(short p0);
		void OnCompleted(System.Action<object> p0, object p1, short p2, ExecutionOptions p3);
		void Cancel(short p0);
	}

	/// <summary>
	/// T is covariant (out) because it appears only as the return type of Cancel. This makes an
	/// IResultScheduler&lt;Derived&gt; usable where an IResultScheduler&lt;Base&gt; is expected.
	/// </summary>
	internal interface IResultScheduler<out T> {
		AsyncStatus GetStatus(short p0);
		void OnCompleted(System.Action<object> p0, object p1, short p2, ExecutionOptions p3);
		T Cancel(short p0);
	}

	internal interface IWebCallResult {
		IApiRequest Info { get; set; }
		string ReasonPhrase { get; set; }
		long ContentLength { get; set; }
		string ContentType { get; set; }
		string Method { get; set; }
		System.Net.HttpStatusCode StatusCode { get; set; }
		/// <summary>
		/// IsSuccessful has no setter, so implementers derive it from other members rather than
		/// storing it.
		/// </summary>
		bool IsSuccessful { get; }
		string ErrorMessage { get; set; }
		byte[] Body { get; set; }
		System.Uri ResponseUri { get; set; }
		string ResponseText { get; set; }
		System.Collections.Generic.IList<IChildNode> Children { get; }
		System.Collections.Generic.IList<FormatStyle> Links { get; }
		ConnectionState State { get; set; }
		string Label { get; set; }
		System.Exception Error { get; set; }
		System.Version ProtocolVersion { get; set; }
	}

	/// <summary>
	/// The underlying type is uint because 0xf0000000 is larger than int.MaxValue. Each later
	/// member counts up by one from NULL: OPEN is 0xf0000001, CLOSE is 0xf0000002, and so on up to
	/// the LAST marker.
	/// </summary>
	internal enum SimEventCode : uint {
		NULL = 0xf0000000,
		OPEN,
		CLOSE,
		TEST,
		MapClientEventToSimEvent,
		TransmitClientEvent,
		SetSystemEventState,
		AddClientEventToNotificationGroup,
		RemoveClientEvent,
		SetNotificationGroupPriority,
		ClearNotificationGroup,
		RequestNotificationGroup,
		AddToDataDefinition,
		ClearDataDefinition,
		RequestDataOnSimObject,
		RequestDataOnSimObjectType,
		SetDataOnSimObject,
		MapInputEventToClientEvent,
		SetInputGroupPriority,
		RemoveInputEvent,
		ClearInputGroup,
		SetInputGroupState,
		RequestReservedKey,
		SubscribeToSystemEvent,
		UnsubscribeFromSystemEvent,
		WeatherRequestInterpolatedObservation,
		WeatherRequestObservationAtStation,
		WeatherRequestObservationAtNearestStation,
		WeatherCreateStation,
		WeatherRemoveStation,
		WeatherSetObservation,
		WeatherSetModeServer,
		WeatherSetModeTheme,
		WeatherSetModeGlobal,
		WeatherSetModeCustom,
		WeatherSetDynamicUpdateRate,
		WeatherRequestCloudState,
		WeatherCreateThermal,
		WeatherRemoveThermal,
		AICreateParkedATCAircraft,
		AICreateEnrouteATCAircraft,
		AICreateNonATCAircraft,
		AICreateSimulatedObject,
		AIReleaseControl,
		AIRemoveObject,
		AISetAircraftFlightPlan,
		ExecuteMissionAction,
		CompleteCustomMissionAction,
		CameraSetRelative6DOF,
		MenuAddItem,
		MenuDeleteItem,
		MenuAddSubItem,
		MenuDeleteSubItem,
		RequestSystemState,
		SetSystemState,
		MapClientDataNameToID,
		CreateClientData,
		AddToClientDataDefinition,
		ClearClientDataDefinition,
		RequestClientData,
		SetClientData,
		FlightLoad,
		FlightSave,
		FlightPlanLoad,
		Text,
		SubscribeToFacilities,
		UnsubscribeToFacilities,
		RequestFacilitiesList,
		LAST,
	}

	/// <summary>
	/// Only a value lookup is declared; TKey appears in no member, only in the type's identity.
	/// </summary>
	internal interface ValueTable<TKey, TValue> {
		bool ContainsValue(TValue p0);
	}

	internal interface ILogSink {
		void Log(System.Diagnostics.TraceLevel p0, string p1, System.Exception p2);
	}

	internal enum ConditionKind : int {
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL,
	}

	/// <summary>
	/// A is 5 and B is 6, following the four side designators and WATER.
	/// </summary>
	internal enum RunwayDesignator : int {
		NONE,
		LEFT,
		RIGHT,
		CENTER,
		WATER,
		A,
		B,
	}

	/// <summary>
	/// A struct used only as a holder for two one-letter string constants. Being const, they are
	/// copied into any code that reads them at compile time.
	/// </summary>
	internal struct SuffixConstants {
		public const string ShortSuffixFirst = "s";
		public const string ShortSuffixSecond = "u";
	}

	internal enum NullabilityMode : int {
		Default,
		AllowNull,
		Always,
		DisallowNull,
	}

	/// <summary>
	/// Overloads differ only by method name or by an extra string argument. Each CreateRequest
	/// variant takes a callback that receives an IHttpRequestBuilder.
	/// </summary>
	internal interface IRequestFactory {
		System.Net.HttpWebRequest CreateRequest(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest4(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest5(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest6(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest7(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest3(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest2(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest8(System.Action<IHttpRequestBuilder> p0);
		System.Net.HttpWebRequest CreateRequest2(System.Action<IHttpRequestBuilder> p0, string p1);
		System.Net.HttpWebRequest CreateRequest(System.Action<IHttpRequestBuilder> p0, string p1);

		IHttpRequestBuilder BuildRequest3();
		IHttpRequestBuilder BuildRequest6();
		IHttpRequestBuilder BuildRequest5();
		IHttpRequestBuilder BuildRequest4();
		IHttpRequestBuilder BuildRequest();
		IHttpRequestBuilder BuildRequest8();
		IHttpRequestBuilder BuildRequest2();
		IHttpRequestBuilder BuildRequest7();
		IHttpRequestBuilder BuildRequest9(string p0);
		IHttpRequestBuilder BuildRequest(string p0);
	}

	[System.Flags]
	internal enum SubscribeOptions : int {
		/// <summary>
		/// Values are powers of two, so TAGGED | UNBLOCK is 3, and each bit can be tested on its
		/// own.
		/// </summary>
		DEFAULT = 0,
		TAGGED = 1,
		UNBLOCK = 1 << 1,
	}

	[System.Flags]
	internal enum AutopilotFlags : int {
		/// <summary>
		/// Bits 0, 1 and 6 through 19 have no name here. For example, SPEED_REQUESTED is 4,
		/// ALTITUDE_IS_AGL is 32 and ON_GROUND is 1 &lt;&lt; 20, which is 1048576.
		/// </summary>
		NONE = 0,
		SPEED_REQUESTED = 1 << 2,
		THROTTLE_REQUESTED = 1 << 3,
		COMPUTE_VERTICAL_SPEED = 1 << 4,
		ALTITUDE_IS_AGL = 1 << 5,
		ON_GROUND = 1 << 20,
		REVERSE = 1 << 21,
		WRAP_TO_FIRST = 1 << 22,
	}

	internal enum DetectedObjectType : int {
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT,
	}

	/// <summary>
	/// Six doubles packed with no padding make the struct 48 bytes. The three position values come
	/// before the three angles.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct DoubleSextet {
		public double PositionX;
		public double PositionY;
		public double PositionZ;
		public double Pitch;
		public double Bank;
		public double Heading;
	}

	[System.Flags]
	internal enum EventTimerFlags : int {
		/// <summary>
		/// GROUPID_IS_PRIORITY is 0x10 (16), which leaves bits 2 and 3 unnamed between it and the
		/// two repeat-timer bits.
		/// </summary>
		DEFAULT = 0,
		FAST_REPEAT_TIMER = 0x1,
		SLOW_REPEAT_TIMER = 0x2,
		GROUPID_IS_PRIORITY = 0x00000010,
	}

	internal interface IReadyCheck {
		bool IsReady();
	}

	internal enum UpdatePolicy : int {
		Always,
		OnChanged,
	}

	internal enum ErrorBehavior : int {
		Error,
		Ignore,
		Serialize,
	}

	/// <summary>
	/// 128 is the only size constant declared here, for callers that need a default buffer length.
	/// </summary>
	internal static class BufferLimits {
		internal const int DefaultSize = 128;
	}

	internal enum NamingPolicy : int {
		AsIs,
		CamelCase,
		LowerCase,
		PascalCase,
	}

	internal enum ConnectFailure : int {
		Unknown,
		Timeout,
		ProtocolMismatch,
	}

	/// <summary>
	/// Each mutating set operation returns an IFlightSet&lt;T&gt; rather than void, so calls such
	/// as Add(x).Remove(y) chain on the returned value. The interface also inherits Count from
	/// IReadOnlyCollection&lt;T&gt;.
	/// </summary>
	internal interface IFlightSet<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable {
		IFlightSet<T> Copy();
		bool Contains(T p0);
		IFlightSet<T> Add(T p0);
		IFlightSet<T> Remove(T p0);
		bool TryGet(T p0, out T p1);
		IFlightSet<T> UnionWith(System.Collections.Generic.IEnumerable<T> p0);
		IFlightSet<T> IntersectWith(System.Collections.Generic.IEnumerable<T> p0);
		IFlightSet<T> ExceptWith(System.Collections.Generic.IEnumerable<T> p0);
		IFlightSet<T> SymmetricExceptWith(System.Collections.Generic.IEnumerable<T> p0);
		bool IsSubsetOf(System.Collections.Generic.IEnumerable<T> p0);
		bool IsSupersetOf(System.Collections.Generic.IEnumerable<T> p0);
		bool IsProperSubsetOf(System.Collections.Generic.IEnumerable<T> p0);
		bool IsProperSupersetOf(System.Collections.Generic.IEnumerable<T> p0);
		bool Overlaps(System.Collections.Generic.IEnumerable<T> p0);
		bool SetEquals(System.Collections.Generic.IEnumerable<T> p0);
	}

	internal enum DateFormatStyle : int {
		IsoDateFormat,
		MicrosoftDateFormat,
	}

	[System.Flags]
	internal enum SurfaceFlags : int {
		TERRAIN = 1 << 16,
		PLATFORMS = 1 << 17,
		BATHYMETRY = 1 << 18,
		IGNORE_WAVES = 1 << 19,
		TERRAIN_AVG = 1 << 19,
	}

	internal interface IConnectionHandler {
		void Initialize(IRequestContext p0, IResponseContext p1);
		void ReportProgress(IProgressReport p0);
		void Start();
		void Stop();
		bool IsRunning();
		void SetEnabled(bool p0);
		/// <summary>
		/// The nullable bool return allows a third outcome besides true and false.
		/// </summary>
		bool? TryResume(bool p0);
	}

	internal enum MeasureUnit2 : int {
		RADIANS,
		DEGREES,
		METERS,
	}

	/// <summary>
	/// Three floats, an int and a uint packed with no padding make the struct 20 bytes, with Flags
	/// at offset 16.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct PositionWithFlags {
		public float Latitude;
		public float Longitude;
		public float Altitude;
		public int Heading;
		public uint Flags;
	}

	internal enum AtcParameterType : int {
		/// <summary>
		/// Codes 0 through 25 are consecutive. MSGSTRINGS stands apart at 0x8000 (32768), a single
		/// high bit well above the others.
		/// </summary>
		SIMCONNECT_ATC_PARAMTYPE_MSGID = 0,
		SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS = 1,
		SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT = 2,
		SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN = 3,
		SIMCONNECT_ATC_PARAMTYPE_POSITION = 4,
		SIMCONNECT_ATC_PARAMTYPE_COMMFREQ = 5,
		SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE = 6,
		SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE = 7,
		SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX = 8,
		SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX = 9,
		SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA = 10,
		SIMCONNECT_ATC_PARAMTYPE_HEADING = 11,
		SIMCONNECT_ATC_PARAMTYPE_ALTITUDE = 12,
		SIMCONNECT_ATC_PARAMTYPE_AIRSPEED = 13,
		SIMCONNECT_ATC_PARAMTYPE_MENUITEMS = 14,
		SIMCONNECT_ATC_PARAMTYPE_BOOLEAN = 15,
		SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID = 16,
		SIMCONNECT_ATC_PARAMTYPE_INITREASON = 17,
		SIMCONNECT_ATC_PARAMTYPE_QMID = 18,
		SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME = 19,
		SIMCONNECT_ATC_PARAMTYPE_SIMTIME = 20,
		SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID = 21,
		SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX = 22,
		SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH = 23,
		SIMCONNECT_ATC_PARAMTYPE_MSGSENDER = 24,
		SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER = 25,
		SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 0x00008000,
	}
}
