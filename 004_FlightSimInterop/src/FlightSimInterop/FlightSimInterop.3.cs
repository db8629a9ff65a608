/*
 * Declares the contracts and data shapes used to talk to a flight simulator: logging, status,
 * validation and conversion interfaces, numbered enums for events, ATC states and settings, and
 * structs whose field order, packing and fixed array sizes set their native byte layout. None of
 * the code here runs logic; other types implement the interfaces. The MarshalAs and StructLayout
 * attributes take effect only when a struct is marshalled to or from unmanaged memory. Because
 * layout follows declaration order, reordering or resizing a field moves every later offset.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using log4net.Core;
namespace FlightSimInterop
{
	internal interface ILogSink
	{
		/// <summary>
		/// This overload takes the source type, level, message and exception as separate values;
		/// the next one takes an already assembled log4net LoggingEvent.
		/// </summary>
		void Log(Type sourceType, ScopeContext level, object message, Exception exception);
		void Log(LoggingEvent loggingEvent);
		/// <summary>
		/// Reports whether the given level would be logged, so a caller can skip building a message
		/// when it returns false.
		/// </summary>
		bool IsEnabledFor(ScopeContext level);
	}
	internal enum AircraftInitState
	{
		/// <summary>
		/// Values are 0 and 1 in declaration order.
		/// </summary>
		INIT_PARKED,
		INIT_ENROUTE
	}
	internal enum AcceptanceResult
	{
		/// <summary>
		/// Deny is -1, Neutral 0 and Accept 1, so comparing a result with zero separates denial
		/// from acceptance.
		/// </summary>
		Deny = -1,
		Neutral,
		Accept
	}
	internal enum MeasureUnit
	{
		RADIANS,
		DEGREES,
		METERS
	}
	internal interface ILogSink
	{
		void Flush();
		void Append(LoggingEvent loggingEvent);
	}
	internal interface ITypeResolver2
	{
		IFeatureAware Resolve(Type type);
	}
	public interface IRefreshable
	{
		void Refresh();
	}
	/// <summary>
	/// No StructLayout attribute, so the layout is sequential with default packing; every field is
	/// a byte or byte array, so there is no padding and the native size is 3 + 8 + 16 + 7 × 128 =
	/// 923 bytes.
	/// </summary>
	internal struct RawStateBlock
	{
		public byte StatusFlags;

		public byte Channel;

		public byte Revision;

		/// <summary>
		/// ByValArray embeds exactly SizeConst elements inline instead of a pointer, so each array
		/// field needs an array of exactly that length before the struct is marshalled to native
		/// memory.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Signature;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Key;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] PrimaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] SecondaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] TertiaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] QuaternaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] QuinaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] SenaryPayload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] SeptenaryPayload;
	}
	/// <summary>
	/// With default packing, Label takes offsets 0 to 7 and the four bytes take 8 to 11. Width then
	/// lands on 12 and Height on 14, both already even, so the record is 16 bytes with no padding.
	/// </summary>
	internal struct PackedHeaderRecord
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Label;

		public byte Major;

		public byte Minor;

		public byte Build;

		public byte Reserved;

		public short Width;

		public short Height;
	}
	/// <summary>
	/// Pack = 1 removes alignment padding, so each field starts right after the previous one and
	/// the two 256-byte arrays close the record.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FacilityRecord
	{
		public RecordHeader Header;

		public uint Seed;

		public uint Identifier;

		public uint Counter;

		public uint Offset;

		public uint Length;

		public uint Index;

		public uint Capacity;

		public uint Checksum;

		public ChunkBuffer Origin;

		public ChunkBuffer Destination;

		public ushort Category;

		public ushort Priority;

		public ushort Rank;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] Name;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] Description;
	}
	internal interface IStatusProbe
	{
		bool IsReady();

		bool IsReady(int timeout);

		bool Poll();

		bool Reset();

		bool Stop();
	}
	/// <summary>
	/// Uses the sender plus event-args shape of .NET event handlers.
	/// </summary>
	internal delegate void MessageReceivedHandler(object sender, MessageEventArgs e);
	/// <summary>
	/// Pack = 1 with five 4-byte fields gives 20 bytes: Latitude at 0, Longitude at 4,
	/// AltitudeMeters at 8, QualityCode at 12 and SampleTime at 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PositionSample
	{
		public float Latitude;

		public float Longitude;

		public float AltitudeMeters;

		public int QualityCode;

		public uint SampleTime;
	}
	/// <summary>
	/// Three byte fields, so the struct is 3 bytes in Red, Green, Blue order.
	/// </summary>
	internal struct RgbColor
	{
		public byte Red;

		public byte Green;

		public byte Blue;
	}
	/// <summary>
	/// Const strings are compiled into every use site, and the embedded spaces are part of each
	/// value.
	/// </summary>
	internal static class CpuInfoKeys
	{
		internal const string PhysicalIdKey = "physical id";

		internal const string CoreCountKey = "cpu cores";

		internal const string ModelNameKey = "model name";

		internal const string MaxFreqKey = "max freq";

		internal const string MinFreqKey = "min freq";
	}
	internal enum SimEventId2 : uint
	{
		/// <summary>
		/// Only NULL has an explicit value, and each later member is one more than the one before.
		/// So OPEN is 4026531841 and LAST, 68 members on, is 4026531908. Inserting or reordering a
		/// member shifts every value after it.
		/// </summary>
		NULL = 4026531840u,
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
		LAST
	}
	internal interface IWarningLogger
	{
		void Warn(string message, string details);

		void Warn(string message, Exception exception);
	}
	/// <summary>
	/// The seven bytes sit at offsets 0 to 6. Default packing then aligns the int TileDataSize to
	/// offset 8, leaving one padding byte, so the struct is 12 bytes.
	/// </summary>
	internal struct MapTileHeader
	{
		public byte TileFlags;

		public byte TileLevel;

		public byte TileRow;

		public byte TileColumn;

		public byte TileScale;

		public byte TileFormat;

		public byte TileVersion;

		public int TileDataSize;
	}
	internal interface IValidator<TSource, TValue>
	{
		/// <summary>
		/// Returns whether the given value passes this validator's test.
		/// </summary>
		bool Matches(TValue value);
	}
	internal enum MenuOption
	{
		/// <summary>
		/// HIDE is -1 and SHOW is 0, and each numbered option equals its number, so an int from 1
		/// to 10 casts straight to the matching option.
		/// </summary>
		OPTION_HIDE = -1,
		OPTION_SHOW = 0,
		OPTION_01 = 1,
		OPTION_02 = 2,
		OPTION_03 = 3,
		OPTION_04 = 4,
		OPTION_05 = 5,
		OPTION_06 = 6,
		OPTION_07 = 7,
		OPTION_08 = 8,
		OPTION_09 = 9,
		OPTION_10 = 10
	}
	/// <summary>
	/// Objects, Tiles and Slots are embedded inline rather than as pointers. Taking MapTileHeader
	/// as 12 bytes, Tiles alone occupy 26 × 12 = 312 bytes of the layout.
	/// </summary>
	internal struct SceneState
	{
		public FlightHeader Flight;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public FontSpec[] Objects;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
		public MapTileHeader[] Tiles;

		public RawStateBlock State;

		public BoundingRegion Bounds;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public PacketHeader[] Slots;

		public KeyBlock Camera;

		public byte Mode;

		public byte Visibility;

		public byte Enabled;

		public byte Locked;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Reserved;
	}
	/// <summary>
	/// Values start at 0 for NONE and rise by one in declaration order, so a member's numeric value
	/// depends on its position in the list.
	/// </summary>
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
	internal delegate Stream ResourceOpener(string entryName);
	/// <summary>
	/// Pack = 1 with six doubles gives 48 bytes; the position fills offsets 0 to 23 and Pitch, Bank
	/// and Yaw start at 24, 32 and 40.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PositionVector
	{
		public double X;

		public double Y;

		public double Z;

		public double Pitch;

		public double Bank;

		public double Yaw;
	}
	internal enum SimEdition
	{
		/// <summary>
		/// ACADEMIC is 0 and UNKNOWN is 3.
		/// </summary>
		ACADEMIC,
		PROFESSIONAL,
		PROFESSIONAL_PLUS,
		UNKNOWN
	}
	internal enum UpdateFrequency
	{
		/// <summary>
		/// Values run from NEVER at 0 to SECOND at 4.
		/// </summary>
		NEVER,
		ONCE,
		VISUAL_FRAME,
		SIM_FRAME,
		SECOND
	}
	/// <summary>
	/// TrafficDensity and WeatherDensity share member names and values 0 to 5 but are distinct
	/// types, so one converts to the other only through an explicit cast.
	/// </summary>
	internal enum TrafficDensity
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
	internal enum WeatherDensity
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
	internal interface ITimeConverter
	{
		/// <summary>
		/// The two overloads accept either a double or a DateTime and both yield a ConvertedTime.
		/// </summary>
		ConvertedTime ToTimestamp(double value);

		ConvertedTime ToTimestamp(DateTime value);
	}
	/// <summary>
	/// Default and Itself share the value 1, and WithMembers is 3, which equals Itself | Members.
	/// So HasFlag(Members) is true for WithMembers, and HasFlag(Itself) is true for both Default
	/// and WithMembers.
	/// </summary>
	[Flags]
	internal enum InspectionScope
	{
		Default = 1,
		Itself = 1,
		Members = 2,
		WithMembers = 3
	}
	internal interface IDataProvider
	{
		int GetCount();

		Categories GetRecord();

		string GetName();
	}
	/// <summary>
	/// Pack = 1 with six doubles gives 48 bytes, with PlaneLatitude at offset 0 through
	/// GroundVelocity at 40. Each SimVar attribute pairs a variable name with a unit string, and
	/// the offsets follow field order.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PlaneStateData
	{
		[SimVar("Plane Latitude", "degrees")]
		public double PlaneLatitude;

		[SimVar("Plane Longitude", "degrees")]
		public double PlaneLongitude;

		[SimVar("Plane Altitude", "feet")]
		public double PlaneAltitude;

		[SimVar("Vertical Speed", "feet per minute")]
		public double VerticalSpeed;

		[SimVar("Plane heading Degrees true", "degrees")]
		public double PlaneHeadingTrue;

		[SimVar("Ground velocity", "knots")]
		public double GroundVelocity;
	}
	/// <summary>
	/// MinX sits at 0, MinY at 4, Corners at 8 to 31 and CornerFlags at 32 to 37. Default packing
	/// rounds the size up to a multiple of the int alignment, giving 40 bytes.
	/// </summary>
	internal struct BoundingRegion
	{
		public int MinX;

		public int MinY;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public int[] Corners;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] CornerFlags;
	}
}
