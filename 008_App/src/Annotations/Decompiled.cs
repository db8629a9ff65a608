using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Annotations
{
	[Flags]
	internal enum DataSetFlags
	{
		DEFAULT,
		TAGGED,
		UNBLOCK
	}

	internal enum SurfaceType2
	{
		SIMCONNECT_SURFACE_TYPE_CONCRETE,
		SIMCONNECT_SURFACE_TYPE_GRASS,
		SIMCONNECT_SURFACE_TYPE_WATER,
		SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY,
		SIMCONNECT_SURFACE_TYPE_ASPHALT,
		SIMCONNECT_SURFACE_TYPE_SHORT_GRASS,
		SIMCONNECT_SURFACE_TYPE_LONG_GRASS,
		SIMCONNECT_SURFACE_TYPE_HARD_TURF,
		SIMCONNECT_SURFACE_TYPE_SNOW,
		SIMCONNECT_SURFACE_TYPE_ICE,
		SIMCONNECT_SURFACE_TYPE_URBAN,
		SIMCONNECT_SURFACE_TYPE_FOREST,
		SIMCONNECT_SURFACE_TYPE_DIRT,
		SIMCONNECT_SURFACE_TYPE_CORAL,
		SIMCONNECT_SURFACE_TYPE_GRAVEL,
		SIMCONNECT_SURFACE_TYPE_OIL_TREATED,
		SIMCONNECT_SURFACE_TYPE_STEEL_MATS,
		SIMCONNECT_SURFACE_TYPE_BITUMINUS,
		SIMCONNECT_SURFACE_TYPE_BRICK,
		SIMCONNECT_SURFACE_TYPE_MACADAM,
		SIMCONNECT_SURFACE_TYPE_PLANKS,
		SIMCONNECT_SURFACE_TYPE_SAND,
		SIMCONNECT_SURFACE_TYPE_SHALE,
		SIMCONNECT_SURFACE_TYPE_TARMAC,
		SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK,
		SIMCONNECT_SURFACE_TYPE_LAST,
		SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
		SIMCONNECT_SURFACE_TYPE_UNDEFINED = 255
	}

	internal enum AtcAircraftState
	{
		SIMCONNECT_ATC_ACSTATE_NONE,
		SIMCONNECT_ATC_ACSTATE_PRETAXI_CLEARANCE,
		SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
		SIMCONNECT_ATC_ACSTATE_CTAF_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_ATIS,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_NOATIS,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_IFR,
		SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_TAXIING_OUT,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI,
		SIMCONNECT_ATC_ACSTATE_TOWER_HOLDSHORT_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_TAKEOFF_POSITION_AND_HOLD_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_TAKEOFF_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_TOWER_DEPARTING,
		SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE_CONTACT,
		SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_SQUAWK,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_FF,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_TRANSITION,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_LEAVING_AIRSPACE_NOFF,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_BC,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_D,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_INFLIGHT_IFR_CLEARANCE,
		SIMCONNECT_ATC_ACSTATE_INFLIGHT_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
		SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CANCEL_IFR,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_VECTOR,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_INCREASE,
		SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_DECREASE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED_FULL_PROCEDURE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_AIRPORT_LANDING,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER,
		SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT,
		SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT_IFR,
		SIMCONNECT_ATC_ACSTATE_TOWER_TRANSITION,
		SIMCONNECT_ATC_ACSTATE_TOWER_PATTERN_ENTRY,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_PATTERN_ENTRY,
		SIMCONNECT_ATC_ACSTATE_TOWER_LANDING,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_LANDING,
		SIMCONNECT_ATC_ACSTATE_TOWER_HANDOFF_GROUND,
		SIMCONNECT_ATC_ACSTATE_TOWER_CLEARED_TO_LAND,
		SIMCONNECT_ATC_ACSTATE_GO_AROUND_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER_MISSED_APPROACH,
		SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT_MISSED_APPROACH,
		SIMCONNECT_ATC_ACSTATE_CTAF_LANDING_TYPE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING_TYPE,
		SIMCONNECT_ATC_ACSTATE_CTAF_LANDING,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_IN,
		SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_IN_READBACK,
		SIMCONNECT_ATC_ACSTATE_TAXIING_IN,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION_IN,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI_IN
	}

	internal enum AudioRoute
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}

	[Flags]
	internal enum MemoryProtection : uint
	{
		NoAccess = 1u,
		Readonly,
		ReadWrite = 4u,
		WriteCopy = 8u,
		Execute = 0x10u,
		ExecuteRead = 0x20u,
		ExecuteReadWrite = 0x40u,
		ExecuteWriteCopy = 0x80u,
		Guard = 0x100u,
		NoCache = 0x200u,
		WriteCombine = 0x400u
	}

	internal enum OperatingSystem
	{
		Unknown,
		Windows,
		Linux,
		Darwin,
		FreeBSD
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct WaypointRecord
	{
		public float Latitude;

		public float Longitude;

		public float Altitude;

		public int Flags;

		public uint Code;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct AtcParameter
	{
		public AtcParameterType ParamType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
		[FixedLength]
		public string Value;
	}

	internal enum AtcParameterType
	{
		SIMCONNECT_ATC_PARAMTYPE_MSGID,
		SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS,
		SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT,
		SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN,
		SIMCONNECT_ATC_PARAMTYPE_POSITION,
		SIMCONNECT_ATC_PARAMTYPE_COMMFREQ,
		SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE,
		SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE,
		SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX,
		SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX,
		SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA,
		SIMCONNECT_ATC_PARAMTYPE_HEADING,
		SIMCONNECT_ATC_PARAMTYPE_ALTITUDE,
		SIMCONNECT_ATC_PARAMTYPE_AIRSPEED,
		SIMCONNECT_ATC_PARAMTYPE_MENUITEMS,
		SIMCONNECT_ATC_PARAMTYPE_BOOLEAN,
		SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID,
		SIMCONNECT_ATC_PARAMTYPE_INITREASON,
		SIMCONNECT_ATC_PARAMTYPE_QMID,
		SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME,
		SIMCONNECT_ATC_PARAMTYPE_SIMTIME,
		SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID,
		SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX,
		SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH,
		SIMCONNECT_ATC_PARAMTYPE_MSGSENDER,
		SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER,
		SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 32768
	}

	internal enum SimConnectOperation : uint
	{
		NULL = 0xF0000000u,
		OPEN = 0xF0000001u,
		CLOSE = 0xF0000002u,
		TEST = 0xF0000003u,
		MapClientEventToSimEvent = 0xF0000004u,
		TransmitClientEvent = 0xF0000005u,
		SetSystemEventState = 0xF0000006u,
		AddClientEventToNotificationGroup = 0xF0000007u,
		RemoveClientEvent = 0xF0000008u,
		SetNotificationGroupPriority = 0xF0000009u,
		ClearNotificationGroup = 0xF000000Au,
		RequestNotificationGroup = 0xF000000Bu,
		AddToDataDefinition = 0xF000000Cu,
		ClearDataDefinition = 0xF000000Du,
		RequestDataOnSimObject = 0xF000000Eu,
		RequestDataOnSimObjectType = 0xF000000Fu,
		SetDataOnSimObject = 0xF0000010u,
		MapInputEventToClientEvent = 0xF0000011u,
		SetInputGroupPriority = 0xF0000012u,
		RemoveInputEvent = 0xF0000013u,
		ClearInputGroup = 0xF0000014u,
		SetInputGroupState = 0xF0000015u,
		RequestReservedKey = 0xF0000016u,
		SubscribeToSystemEvent = 0xF0000017u,
		UnsubscribeFromSystemEvent = 0xF0000018u,
		WeatherRequestInterpolatedObservation = 0xF0000019u,
		WeatherRequestObservationAtStation = 0xF000001Au,
		WeatherRequestObservationAtNearestStation = 0xF000001Bu,
		WeatherCreateStation = 0xF000001Cu,
		WeatherRemoveStation = 0xF000001Du,
		WeatherSetObservation = 0xF000001Eu,
		WeatherSetModeServer = 0xF000001Fu,
		WeatherSetModeTheme = 0xF0000020u,
		WeatherSetModeGlobal = 0xF0000021u,
		WeatherSetModeCustom = 0xF0000022u,
		WeatherSetDynamicUpdateRate = 0xF0000023u,
		WeatherRequestCloudState = 0xF0000024u,
		WeatherCreateThermal = 0xF0000025u,
		WeatherRemoveThermal = 0xF0000026u,
		AICreateParkedATCAircraft = 0xF0000027u,
		AICreateEnrouteATCAircraft = 0xF0000028u,
		AICreateNonATCAircraft = 0xF0000029u,
		AICreateSimulatedObject = 0xF000002Au,
		AIReleaseControl = 0xF000002Bu,
		AIRemoveObject = 0xF000002Cu,
		AISetAircraftFlightPlan = 0xF000002Du,
		ExecuteMissionAction = 0xF000002Eu,
		CompleteCustomMissionAction = 0xF000002Fu,
		CameraSetRelative6DOF = 0xF0000030u,
		MenuAddItem = 0xF0000031u,
		MenuDeleteItem = 0xF0000032u,
		MenuAddSubItem = 0xF0000033u,
		MenuDeleteSubItem = 0xF0000034u,
		RequestSystemState = 0xF0000035u,
		SetSystemState = 0xF0000036u,
		MapClientDataNameToID = 0xF0000037u,
		CreateClientData = 0xF0000038u,
		AddToClientDataDefinition = 0xF0000039u,
		ClearClientDataDefinition = 0xF000003Au,
		RequestClientData = 0xF000003Bu,
		SetClientData = 0xF000003Cu,
		FlightLoad = 0xF000003Du,
		FlightSave = 0xF000003Eu,
		FlightPlanLoad = 0xF000003Fu,
		Text = 0xF0000040u,
		SubscribeToFacilities = 0xF0000041u,
		UnsubscribeToFacilities = 0xF0000042u,
		RequestFacilitiesList = 0xF0000043u,
		LAST = 0xF0000044u
	}

	internal enum ClientDataType
	{
		INVALID,
		INT8 = -1,
		INT16 = -2,
		INT32 = -3,
		INT64 = -4,
		FLOAT32 = -5,
		FLOAT64 = -6
	}

	internal enum DistanceBand
	{
		Near,
		Center,
		Far
	}

	internal enum PacketType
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

	internal enum ConditionKind
	{
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}

	internal enum DepartureDirection
	{
		REMAIN_IN_PATTERN,
		DEPART_STRAIGHT_OUT,
		DEPART_NORTH,
		DEPART_SOUTH,
		DEPART_EAST,
		DEPART_WEST,
		NONE
	}

	internal enum UpdateTrigger
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		ON_SET,
		SECOND
	}

	[Flags]
	internal enum EventFlags
	{
		DEFAULT,
		FAST_REPEAT_TIMER,
		SLOW_REPEAT_TIMER = 2,
		GROUPID_IS_PRIORITY = 0x10
	}

	internal enum TaskState
	{
		Pending,
		Succeeded,
		Faulted,
		Canceled
	}

	internal delegate void FailureHandler(FailureInfo armedFailure);

	internal delegate IEnumerable<KeyValuePair<object, object>> PairEnumerator(object o);

	internal static class BufferLimits
	{
		internal const int DefaultCapacity = 128;
	}

	internal interface IRequestInfo
	{
		string Key { get; }

		bool IsComplete { get; }

		string Message { get; }
	}

	internal interface IDisplayable
	{
		string DisplayName { get; }
	}

	internal interface ILogger
	{
		void Log(TraceLevel level, string message, Exception exception);
	}

	internal interface IEnumerableProvider<T0>
	{
		IEnumerator<T0> GetEnumerator();
	}

	internal interface IFilter<T0, T1>
	{
		bool Matches(T1 item);
	}

	[GeneratedCode("simple-json", "1.0.0")]
	internal interface IJsonSerializer
	{
		bool TryDeserialize(object input, out object output);

		object Deserialize(object value, Type type);
	}

	internal interface IRequestBuilder
	{
		IRequestBuilder AddFile(string name, string path, string contentType = null);

		IRequestBuilder AddFile(string name, byte[] bytes, string fileName, string contentType = null);

		IRequestBuilder AddFile(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);

		IRequestBuilder AddCompressedFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");

		IRequestBuilder AddField(object value, string name);

		IRequestBuilder AddField(object value);

		IRequestBuilder AddBody(object body);

		IRequestBuilder AddItem(object item);

		IRequestBuilder AddItem(object item, string name);

		IRequestBuilder AddPath(object segment, params string[] names);

		IRequestBuilder AddPath(object segment);

		IRequestBuilder SetParameter(FormPart part);

		IRequestBuilder SetParameter(string name, object value);

		IRequestBuilder SetParameter(string name, object value, ParameterOptions options);

		IRequestBuilder SetParameter(string name, object value, string contentType, ParameterOptions options);

		IRequestBuilder SetHeader(FormPart part);

		IRequestBuilder SetHeader(string name, object value);

		IRequestBuilder SetHeader(string name, object value, ParameterOptions options);

		IRequestBuilder SetHeader(string name, object value, string contentType, ParameterOptions options);

		IRequestBuilder AddCookie(string name, string value);

		IRequestBuilder AddParameter(string name, string value);

		IRequestBuilder SetBaseUrl(string baseUrl, string resource);

		IRequestBuilder SetOption(string name, string value);

		IRequestBuilder SetOption(string name, string value, bool overwrite);

		IRequestBuilder SetDecompression(DecompressionMethods methods);

		void Execute();
	}
}
