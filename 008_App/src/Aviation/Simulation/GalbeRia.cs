/*
 * Declares shared types for the simulation code and holds no logic of its own: two continuation
 * interfaces whose members all take a short token, two single-method interfaces for receiving
 * messages and resolving entity names, a set of enums, and two structs laid out field by field
 * with no padding. The two command-id enums number their members upward from one large unsigned
 * base, while most other enums number from zero. Nothing here has state or method bodies, so no
 * call order is imposed. Other code relies on the numeric values, and reordering or inserting a
 * member shifts every value after it.
 */
using System;
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// Each member takes the same short token, which is the only value tying a GetContinuation,
	/// ScheduleContinuation and Release call together. Release here returns nothing, unlike in the
	/// generic variant.
	/// </summary>
	internal interface IAsyncContinuation
	{
		ContinuationToken GetContinuation(short token);

		/// <summary>
		/// options is a flags enum, so callers may pass None, either flag, or both combined as 3.
		/// </summary>
		void ScheduleContinuation(Action<object> continuation, object state, short token, ExecutionContextOptions options);

		void Release(short token);
	}

	/// <summary>
	/// The out modifier makes the interface covariant, so an IAsyncContinuation&lt;string&gt; can
	/// be assigned to an IAsyncContinuation&lt;object&gt;. That requires TResult to appear only as
	/// a return type.
	/// </summary>
	internal interface IAsyncContinuation<out TResult>
	{
		ContinuationToken GetContinuation(short token);

		void ScheduleContinuation(Action<object> continuation, object state, short token, ExecutionContextOptions options);

		TResult Release(short token);
	}

	/// <summary>
	/// NULL is set to 4026531840u and each later member counts up by one. So OPEN is 4026531841u,
	/// RequestFacilitiesList is 4026531907u and LAST is 4026531908u. The members up to
	/// RequestFacilitiesList have the same values as in SimCommandId, so a cast between the two
	/// enums keeps its meaning only within that range. LAST here has the value of
	/// SimCommandId.ChangeVehicle.
	/// </summary>
	internal enum LegacySimCommandId : uint
	{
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

	/// <summary>
	/// Being const strings, these values can serve as case labels in a switch statement.
	/// </summary>
	internal static class CpuInfoKeys
	{
		internal const string PhysicalIdKey = "physical id";

		internal const string CpuCoresKey = "cpu cores";

		internal const string ModelNameKey = "model name";

		internal const string MaxFreqKey = "max freq";

		internal const string MinFreqKey = "min freq";
	}

	/// <summary>
	/// DEFAULT is zero, so it means no flag set, and HasFlag(DEFAULT) is true for every value. The
	/// other members are separate bits: CHANGED | TAGGED gives 3, and adding BLOCK gives 7.
	/// </summary>
	[Flags]
	internal enum DataRequestFlags
	{
		DEFAULT,
		CHANGED = 1,
		TAGGED = 2,
		BLOCK = 4
	}

	/// <summary>
	/// Members take the implicit values 0 to 6 in order, so World is also the value of an
	/// uninitialized field.
	/// </summary>
	internal enum MeasureUnit
	{
		World,
		Display,
		Pixel,
		Point,
		Inch,
		Document,
		Millimeter
	}

	/// <summary>
	/// Shares its members and values with SimDataKind from INVALID (0) through XYZ (16), then adds
	/// PBH (17) and LATLONALTPBH (18) before MAX (19). SimDataKind.MAX is 17, so values cast
	/// between the two enums line up only below 17. A PBH cast to SimDataKind reads as that enum's
	/// MAX.
	/// </summary>
	internal enum SimDataType
	{
		INVALID,
		INT32,
		INT64,
		FLOAT32,
		FLOAT64,
		STRING8,
		STRING32,
		STRING64,
		STRING128,
		STRING256,
		STRING260,
		STRINGV,
		INITPOSITION,
		MARKERSTATE,
		WAYPOINT,
		LATLONALT,
		XYZ,
		PBH,
		LATLONALTPBH,
		MAX
	}

	/// <summary>
	/// Values run from zero in declaration order, so SIMCONNECT_ATC_ACSTATE_NONE is the default,
	/// and inserting a member renumbers every state after it.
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

	/// <summary>
	/// SIMCONNECT_DETECTED_NONE is 0, so a zero-initialized field reads as that member.
	/// </summary>
	internal enum DetectedObjectKind
	{
		SIMCONNECT_DETECTED_NONE,
		SIMCONNECT_DETECTED_TERRAIN,
		SIMCONNECT_DETECTED_OBJECT
	}

	/// <summary>
	/// Ends at MAX (17) right after XYZ, two places earlier than in SimDataType. Code that loops up
	/// to MAX covers only the kinds declared here.
	/// </summary>
	internal enum SimDataKind
	{
		INVALID,
		INT32,
		INT64,
		FLOAT32,
		FLOAT64,
		STRING8,
		STRING32,
		STRING64,
		STRING128,
		STRING256,
		STRING260,
		STRINGV,
		INITPOSITION,
		MARKERSTATE,
		WAYPOINT,
		LATLONALT,
		XYZ,
		MAX
	}

	/// <summary>
	/// NONE is the last member, with value 6, and is not the default. A zero-initialized field
	/// reads as REMAIN_IN_PATTERN instead.
	/// </summary>
	internal enum PatternExitDirection
	{
		REMAIN_IN_PATTERN,
		DEPART_STRAIGHT_OUT,
		DEPART_NORTH,
		DEPART_SOUTH,
		DEPART_EAST,
		DEPART_WEST,
		NONE
	}

	/// <summary>
	/// OPTION_HIDE is -1 and the rest count up from it. So OPTION_SHOW is 0 and the default, and
	/// OPTION_01 through OPTION_10 equal 1 through 10, letting a plain int option number be cast
	/// straight across.
	/// </summary>
	internal enum ViewOption
	{
		OPTION_HIDE = -1,
		OPTION_SHOW,
		OPTION_01,
		OPTION_02,
		OPTION_03,
		OPTION_04,
		OPTION_05,
		OPTION_06,
		OPTION_07,
		OPTION_08,
		OPTION_09,
		OPTION_10
	}

	/// <summary>
	/// Sequential layout with Pack = 1 keeps the fields in declared order with no gaps. Three
	/// 4-byte floats, a 4-byte int and a 4-byte uint give 20 bytes when marshaled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PositionRecord
	{
		public float Latitude;

		public float Longitude;

		public float Altitude;

		public int Status;

		public uint Identifier;
	}

	/// <summary>
	/// Six 8-byte doubles in declared order make a 48-byte marshaled block. Since every field is
	/// the same size, Pack = 1 changes nothing compared with default packing.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PositionAttitude
	{
		public double X;

		public double Y;

		public double Z;

		public double Pitch;

		public double Bank;

		public double Heading;
	}

	/// <summary>
	/// None is 0 and the two flags are separate bits, so both together give 3. Once both are set,
	/// testing a single flag needs a bitwise AND or HasFlag rather than equality.
	/// </summary>
	[Flags]
	internal enum ExecutionContextOptions
	{
		None = 0,
		UseSchedulingContext = 1,
		FlowExecutionContext = 2
	}

	/// <summary>
	/// IS_TRUE is 0, so it is the value a zero-initialized field holds.
	/// </summary>
	internal enum NullTestKind
	{
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}

	/// <summary>
	/// NONE is 0 and OUT_OF_AREA is 4, with the states between them numbered in declaration order.
	/// </summary>
	internal enum TaxiClearanceState
	{
		NONE,
		HOLDSHORT,
		TAXI_AND_HOLD,
		CLEARED,
		OUT_OF_AREA
	}

	/// <summary>
	/// INIT_PARKED is 0 and thus the default; INIT_ENROUTE is 1.
	/// </summary>
	internal enum AircraftInitMode
	{
		INIT_PARKED,
		INIT_ENROUTE
	}

	/// <summary>
	/// None is 0, so an unset output reads as None; the other members run from 1 to 4.
	/// </summary>
	internal enum AudioOutput
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}

	/// <summary>
	/// ALL and ALL_CRAFT both equal 1, so they are the same value: a switch cannot have case labels
	/// for both, and ToString on 1 may return either name. USER is 0, and AIRCRAFT through
	/// MOBILE_SCENERY follow ALL_CRAFT as 2 to 7.
	/// </summary>
	internal enum SimObjectCategory
	{
		USER,
		ALL,
		ALL_CRAFT = 1,
		AIRCRAFT,
		HELICOPTER,
		BOAT,
		GROUND,
		MISSION,
		MOBILE_SCENERY
	}

	/// <summary>
	/// Starts from the same base, 4026531840u, and repeats LegacySimCommandId's members and values
	/// through RequestFacilitiesList. It then continues with ChangeVehicle at 4026531908u, and LAST
	/// falls at 4026532034u, 194 places above NULL.
	/// </summary>
	internal enum SimCommandId : uint
	{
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
		ChangeVehicle,
		SetCameraRenderSettings,
		SendCameraCommand,
		CreateObserver,
		RequestObserverData,
		MoveObserver,
		RotateObserver,
		SetObserverPosition,
		SetObserverRotation,
		SetObserverLookAt,
		SetObserverFieldOfView,
		SetObserverStepSize,
		SetObserverFocalLength,
		SetObserverFocusFixed,
		SetObserverRegime,
		SetObserverZoomLevels,
		RequestGroundInfo,
		RequestGroundInfoOnSimObject,
		RegisterExternalSim,
		UnregisterExternalSim,
		RegisterExternalSecondarySim,
		UnregisterExternalSecondarySim,
		AttachExternalSecondarySimToSimObject,
		DetachExternalSecondarySimFromSimObject,
		AICreateObjectWithExternalSim,
		ChangeVehicleWithExternalSim,
		RequestSynchronousBlock,
		SynchronousUnblock,
		SetSynchronousTimeout,
		SubscribeToSystemEventEx,
		AttachObjectToSimObject,
		AttachSimObjectToSimObject,
		ReleaseSimObjectFromSimObject,
		AISetGroundClamp,
		SetCameraColorizationMode,
		SetCameraSensorMode,
		CreateEffect,
		RemoveEffect,
		AttachWeaponToObject,
		ClearWeapons,
		CreateCameraDefinition,
		CreateCameraInstance,
		DeleteCameraInstance,
		SetCameraHorizontalFov,
		SetCameraVerticalFov,
		SetCameraFov,
		CameraSetRelative6DofByName,
		SetMainCameraSensorMode,
		SetMainCameraHorizontalFov,
		SetMainCameraVerticalFov,
		SetMainCameraFov,
		CameraZoomIn,
		CameraZoomOut,
		MainCameraZoomIn,
		MainCameraZoomOut,
		OpenView,
		CloseView,
		UndockView,
		DockView,
		SetCameraWindowPosition,
		SetCameraWindowSize,
		ChangeView,
		AddPostProcess,
		AddPostProcessMainCamera,
		RemovePostProcess,
		RemovePostProcessMainCamera,
		CameraSmoothRelative6DOF,
		CameraSmoothRelative6DofByName,
		CameraPanToView,
		MainCameraPanToView,
		AICreateSimulatedObjectEx,
		AIReleaseControlEx,
		ReportWeaponDamage,
		RequestVersion,
		RequestSceneryComplexity,
		RequestShadowFlags,
		ObserverTrackEntityOn,
		ObserverTrackEntityOff,
		ObserverAttachToEntityOn,
		ObserverAttachToEntityOff,
		SetObserverLookAtEx,
		RequestCameraFov,
		RequestCameraRelative6DOF,
		RequestCameraRelative6DofByName,
		RequestCameraSensorMode,
		RequestCameraWindowPosition,
		RequestCameraWindowSize,
		RequestMainCameraFov,
		RequestMainCameraSensorMode,
		RequestGoalDataByGUID,
		RequestGoalDataByIndex,
		ResolveGoal,
		RequestGoalCount,
		RequestMissionObjectiveCount,
		RequestMissionObjectiveDataByGUID,
		RequestMissionObjectiveDataByIndex,
		RequestFlightSegmentCount,
		RequestFlightSegmentDataByGUID,
		RequestFlightSegmentDataByIndex,
		RequestFlightSegmentRangeData,
		RequestChildGoalDataByIndex,
		GenerateFlightAnalysisDiagrams,
		RequestLandingTriggerCount,
		RequestLandingTriggerLandingInfoCount,
		RequestLandingTriggerLandingInfoByIndex,
		RequestSessionDuration,
		RequestAttachPointData,
		PlaybackRecording,
		StartRecorder,
		StopRecorderAndSaveRecording,
		RequestRecordingInfo,
		RequestBookmarkInfo,
		ObserverTrackLocationOn,
		ObserverTrackLocationOff,
		SetObserverSceneryOrigin,
		RequestTrafficSettings,
		SetTrafficSettings,
		RequestJoystickDeviceInfo,
		RequestMobileSceneryInRadius,
		RequestMobileSceneryDataByID,
		CaptureImage,
		BeginVideoStream,
		EndVideoStream,
		TransmitClientEvent64,
		MenuAddItem64,
		MenuAddSubItem64,
		LAST
	}

	/// <summary>
	/// NO is 0 and the default; REQUEST is 1 and YES is 2.
	/// </summary>
	internal enum ConfirmationState
	{
		NO,
		REQUEST,
		YES
	}

	internal interface IMessageReceiver
	{
		void Receive(MessageArgs message);
	}

	/// <summary>
	/// Values run from NEVER (0) to SECOND (4) in declaration order, so NEVER is what a
	/// zero-initialized field holds.
	/// </summary>
	internal enum UpdatePeriod2
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		SIM_FRAME,
		SECOND
	}

	internal interface IEntityNameResolver
	{
		string GetEntityName(BeldaLor.GlobalEntityId entityId);
	}

	/// <summary>
	/// Default is 0, so a zero-initialized field selects Default rather than AllowNull or
	/// DisallowNull.
	/// </summary>
	internal enum NullCheckPolicy
	{
		Default,
		AllowNull,
		Always,
		DisallowNull
	}
}
