using System;
using System.Runtime.InteropServices;
using BeldaLor;
namespace FlightDataBridge
{
	
	/// <summary>
	/// HIDE is -1 and SHOW is 0, so the numbered options keep their own numbers, OPTION_01 = 1
	/// through OPTION_10 = 10. Do not renumber them.
	/// </summary>
	internal enum MenuOption
	{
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
}
namespace FlightDataBridge
{
	/// <summary>
	/// Cancel returns T0, and the out modifier makes this covariant. An
	/// ITaskScheduler&lt;string&gt; can therefore be used where an ITaskScheduler&lt;object&gt; is
	/// expected. Task ids are shorts, so only 65536 distinct ids exist.
	/// </summary>
	internal interface ITaskScheduler<out T0>
	{
		AsyncOperationState GetStatus(short taskId);
		void Schedule(Action<object> action, object state, short taskId, ExecutionContextOptions options);
		T0 Cancel(short taskId);
	}
	#pragma warning disable CS1591

	/// <summary>
	/// Only NULL has an explicit value. Every later member counts up from it, so OPEN = 0xf0000001,
	/// CLOSE = 0xf0000002, and so on. Inserting, removing or reordering a member shifts the value
	/// of every member after it.
	/// </summary>
	internal enum ClientRequestId : uint
	{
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

		/// <summary>
		/// The members from here to LAST exist only in this enum. All members before this point
		/// have the same values as the matching members of LegacyRequestId.
		/// </summary>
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

		/// <summary>
		/// LAST takes the next value after the final request, so its value changes whenever a
		/// member is added above it.
		/// </summary>
		LAST,
	};

	/// <summary>
	/// Pack = 1 leaves no padding after the uint Category. Pitch therefore starts at byte 28 and
	/// the record is 44 bytes (5 doubles plus 4). The field order and types must match the data
	/// exchanged byte for byte.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct GeoStateRecord
	{
		/// <summary>
		/// The position in latitude, longitude and altitude terms
		/// </summary>
		public double Latitude;
		public double Longitude;
		public double Altitude;
		public uint Category;
		public double Pitch;
		public double Roll;
	};
	#pragma warning restore CS1591

	/// <summary>
	/// The bits start at 0x00010000, so these flags sit above the low 16 bits of any value they are
	/// combined with.
	/// </summary>
	[Flags]
	internal enum WaterDetectionFlags
	{
		TERRAIN = 0x00010000,
		PLATFORMS = 0x00020000,
		BATHYMETRY = 0x00040000,
		IGNORE_WAVES = 0x00080000,
		/// <summary>
		/// TERRAIN_AVG is an alias with the same bit as IGNORE_WAVES. Setting either one sets both,
		/// and HasFlag cannot tell them apart.
		/// </summary>
		TERRAIN_AVG = IGNORE_WAVES
	};

	/// <summary>
	/// Ansi marshals Label as single-byte characters into a fixed inline buffer that directly
	/// follows Header.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	internal struct FixedStringRecord
	{
		public AtcParamType Header;
		/// <summary>
		/// SizeConst counts the string terminator as well as the characters, so the inline buffer
		/// is exactly 1 byte.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
		[FieldMetadata]
		public string Label;
	};

	#pragma warning disable CS1591
	/// <summary>
	/// The values from NULL up to RequestFacilitiesList equal those in ClientRequestId. LAST here
	/// is one past RequestFacilitiesList, so it does not equal ClientRequestId.LAST.
	/// </summary>
	internal enum LegacyRequestId : uint
	{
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
	#pragma warning restore CS1591

	/// <summary>
	/// The values are positional, starting at FSX_SP2 = 0. Inserting a version shifts the value of
	/// every later member, including FSW.
	/// </summary>
	internal enum SimulatorVersion
	{
		FSX_SP2,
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

		FSW,
	}

	/// <summary>
	/// Type of change event possible for an input event
	/// </summary>
	internal enum TaxiClearanceState
	{
		/// <summary>
		/// Input event type not set
		/// </summary>
		NONE,
		/// <summary>
		/// Input event received to request hold short.
		/// </summary>
		HOLDSHORT,
		/// <summary>
		/// Input event received to request taxi and hold.
		/// </summary>
		TAXI_AND_HOLD,
		/// <summary>
		/// Input event received to request cleared for take off
		/// </summary>
		CLEARED,
		/// <summary>
		/// Input event received to request out of the airport area.
		/// </summary>
		OUT_OF_AREA,
	};

	/// <summary>
	/// These values are explicit and must stay 0, 1 and 2.
	/// </summary>
	internal enum DetectionResult
	{
		/// <summary>
		/// No object or terrain was detected.
		/// </summary>
		SIMCONNECT_DETECTED_NONE = 0,
		SIMCONNECT_DETECTED_TERRAIN = 1,
		SIMCONNECT_DETECTED_OBJECT = 2,
	}

	/// <summary>
	/// INVALID takes 0 implicitly, which is also the default value of an unassigned field. The real
	/// types are explicit negative numbers from -1 to -6, so adding a member does not shift them.
	/// </summary>
	internal enum DataTypeCode
	{
		/// <summary>
		/// Invalid data type.
		/// </summary>
		INVALID,
		/// <summary>
		/// An 8-bit signed integer.
		/// </summary>
		INT8 = -1,
		/// <summary>
		/// A 16-bit signed integer.
		/// </summary>
		INT16 = -2,
		/// <summary>
		/// A 32-bit signed integer.
		/// </summary>
		INT32 = -3,
		/// <summary>
		/// A 64-bit signed integer.
		/// </summary>
		INT64 = -4,
		/// <summary>
		/// A 32-bit floating-point number.
		/// </summary>
		FLOAT32 = -5,
		/// <summary>
		/// A 64-bit floating-point number.
		/// </summary>
		FLOAT64 = -6,
	}

	/// <summary>
	/// Designates which microphone is active
	/// </summary>
	internal enum AudioDevice
	{
		/// <summary>
		/// Unknown
		/// </summary>
		None,
		/// <summary>
		/// Headset
		/// </summary>
		Headset,
		/// <summary>
		/// Speaker
		/// </summary>
		Speaker,
		/// <summary>
		/// VHF1
		/// </summary>
		VHF1,
		/// <summary>
		/// VHF2
		/// </summary>
		VHF2,
	}

	/// <summary>
	/// DEFAULT (0) means no flags are set. TAGGED and UNBLOCK are separate bits and can be
	/// combined, giving 3.
	/// </summary>
	[Flags]
	internal enum BlockFlags
	{
		DEFAULT = 0,
		TAGGED = 1,
		UNBLOCK = 2,
	}
	/// <summary>
	/// The out modifier makes this covariant. Count must not be changed to a member that takes T0
	/// as input.
	/// </summary>
	internal interface ICountedSequence<out T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
	{
		int Count { get; }
	}
	/// <summary>
	/// The values are positional, from Replace = 0 to Complement = 5.
	/// </summary>
	internal enum SetOperation
	{
		Replace,
		Intersect,
		Union,
		Xor,
		Exclude,
		Complement,
	}

	/// <summary>
	/// TAGGED is 2 here but 1 in BlockFlags, so values must not be cast between the two enums.
	/// </summary>
	[Flags]
	internal enum DataFlags
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2,
		BLOCK = 4,
	}
	#pragma warning disable CS1591

	/// <summary>
	/// URL Serialization types
	/// </summary>
	internal enum PropertyNamingStyle
	{
		/// <summary>
		/// Property names unmodified
		/// </summary>
		AsIs,
		/// <summary>
		/// E.g. `somePropertyName`
		/// </summary>
		CamelCase,
		/// <summary>
		/// E.g. `somepropertyname`
		/// </summary>
		LowerCase,
		/// <summary>
		/// E.g. `SomePropertyName`
		/// </summary>
		PascalCase
	}

	/// <summary>
	/// Date serialization formats
	/// </summary>
	internal enum DateFormat
	{
		/// <summary>
		/// e.g. 2017-01-01T12:30:00.000Z
		/// </summary>
		IsoDateFormat,
		/// <summary>
		/// e.g. \/\/Date(1483277400000 +0000)\/\/
		/// </summary>
		MicrosoftDateFormat
	}
	#pragma warning restore CS1591

	/// <summary>
	/// Default is 0, so an unset NullHandling means "use parent value or fallback".
	/// </summary>
	internal enum NullHandling
	{
		/// <summary>
		/// Use parent value or fallback to system default.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Depending on the property type, this can mean almost anything from an empty string to having no matching
		/// method available to create the property. Use with caution and set this only if you're completely sure that
		/// the affected properties aren't sometimes null in the real world.
		/// </summary>
		AllowNull,
		/// <summary>
		/// Always assign a non-null value to the designated property even if it's missing in the request.
		/// </summary>
		Always,
		/// <summary>
		/// Disallow null and throw exceptions to indicate a missing required value.
		/// </summary>
		DisallowNull,
	}

	/// <summary>
	/// Used to determine when and how tasks may synchronously execute when they’re scheduled and awaited.
	/// </summary>
	[Flags]
	internal enum ExecutionContextOptions
	{
		/// <summary>
		/// Default behavior if no value is provided.
		/// </summary>
		None = 0,
		/// <summary>
		/// Scheduled tasks and their continuations may synchronously execute where SynchronizationContext.Current is not null.
		/// </summary>
		UseSchedulingContext = 1,
		/// <summary>
		/// Schedules tasks and their continuations to synchronously execute inside the existing ExecutionContext delegate.
		/// </summary>
		FlowExecutionContext = 2
	}

	/// <summary>
	/// Designates result states on a Task
	/// </summary>
	internal enum AsyncOperationState
	{
		/// <summary>
		/// The task has not completed.
		/// </summary>
		Pending,
		/// <summary>
		/// The task completed successfully.
		/// </summary>
		Succeeded,
		/// <summary>
		/// The task failed with an error.
		/// </summary>
		Faulted,
		/// <summary>
		/// The task execution was canceled but not completed.
		/// </summary>
		Canceled
	}

	/// <summary>
	/// Same contract as the generic version except that Cancel returns nothing.
	/// </summary>
	internal interface ITaskScheduler
	{
		AsyncOperationState GetStatus(short taskId);
		void Schedule(Action<object> action, object state, short taskId, ExecutionContextOptions options);
		void Cancel(short taskId);
	}
	internal delegate object ArgumentInvoker<T0>(params object[] args);
	/// <summary>
	/// Maps a BeldaLor.GlobalEntityId to a display name.
	/// </summary>
	internal interface IEntityNameProvider
	{
		string GetEntityName(BeldaLor.GlobalEntityId entityId);
	}

	internal interface IValueFormatter
	{
		string Format(object value);
	}

	#pragma warning disable CS1591

	/// <summary>
	/// The layout is explicit and the total size is fixed at 22 bytes. Bytes 0 to 5 belong to head,
	/// and each flag after it takes exactly one byte, because U1 marshals a bool as a single byte
	/// instead of four. A new field needs a free offset below 22, or Size must be raised as well.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 22)]
	public struct DriveControlWord
	{
		/// <summary>
		/// The first flag is at offset 6, so head must fit in 6 bytes or it will overlap Switch_On.
		/// </summary>
		[FieldOffset(0)]
		RecordHeader head;

		/// <summary>
		/// TRUE: On, FALSE: Off
		/// </summary>
		[FieldOffset(6), MarshalAs(UnmanagedType.U1)]
		public bool Switch_On;
		/// <summary>
		/// TRUE: OP possible
		/// </summary>
		[FieldOffset(7), MarshalAs(UnmanagedType.U1)]
		public bool Enable_Voltage;
		/// <summary>
		/// TRUE: Stop accelerated, FALSE: Normaly Running
		/// </summary>
		[FieldOffset(8), MarshalAs(UnmanagedType.U1)]
		public bool Quick_Stop;
		/// <summary>
		/// TRUE: Enabled operation , FALSE: Loading
		/// </summary>
		[FieldOffset(9), MarshalAs(UnmanagedType.U1)]
		public bool Enable_operation;
		/// <summary>
		/// TRUE: New Setpoint, FALSE: No new Setpoint
		/// </summary>
		[FieldOffset(10), MarshalAs(UnmanagedType.U1)]
		public bool New_Setpoint;
		/// <summary>
		/// TRUE: Set Setpoint imediatly, FALSE: Set setpoint 
		/// </summary>
		[FieldOffset(11), MarshalAs(UnmanagedType.U1)]
		public bool Change_Set_Imediatly;
		/// <summary>
		/// TRUE: Absolute Mode, FALSE: Relative Mode
		/// </summary>
		[FieldOffset(12), MarshalAs(UnmanagedType.U1)]
		public bool Abs_Rel;
		/// <summary>
		/// TRUE: Fault reset, FALSE: No Reset
		/// </summary>
		[FieldOffset(13), MarshalAs(UnmanagedType.U1)]
		public bool Fault_Reset;


		/// <summary>
		/// Offsets 14 to 21 continue the one-byte run without gaps, so Manufacturer_Specific_5 at
		/// offset 21 ends exactly at Size = 22.
		/// </summary>
		[FieldOffset(14), MarshalAs(UnmanagedType.U1)]
		public bool Stop;
		[FieldOffset(15), MarshalAs(UnmanagedType.U1)]
		public bool reserved_1;
		[FieldOffset(16), MarshalAs(UnmanagedType.U1)]
		public bool reserved_2;

		[FieldOffset(17), MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_1;
		[FieldOffset(18), MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_2;
		[FieldOffset(19), MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_3;
		[FieldOffset(20), MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_4;
		[FieldOffset(21), MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_5;
	}
	#pragma warning restore CS1591
}
