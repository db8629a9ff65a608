/*
 * Numeric identifiers for requests and messages exchanged with a flight simulator. Two request-ID
 * enums are numbered implicitly upward from 0xF0000000. The file also holds bit-flag sets for
 * sea-surface queries and timers, parking-spot categories, and the kinds of received message. The
 * two request enums share their first 68 names and values, so a name common to both maps to the
 * same number, and the larger enum continues with members the smaller one lacks. Every member is a
 * fixed integer, so renumbering changes what a stored value means.
 */
using System;

namespace AircraftSystems
{
    /// <summary>
    /// After NULL, each member is one above the previous one. NULL is 0xF0000000, OPEN is
    /// 0xF0000001, TransmitClientEvent is 0xF0000005, RequestFacilitiesList is 0xF0000043 and LAST
    /// is 0xF00000C2. Inserting, removing or reordering a member shifts every value after it. The
    /// uint base leaves room for all members without overflow.
    /// </summary>
    internal enum SimRequestId : uint
    {
        NULL = 0xF0000000,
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
        /// From ChangeVehicle (0xF0000044) onward, the members exist only in this enum, because
        /// SimSystemRequestId ends before this point.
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
        /// <summary>
        /// The three 64-suffixed members take the last real values, 0xF00000BF to 0xF00000C1.
        /// </summary>
        TransmitClientEvent64,
        MenuAddItem64,
        MenuAddSubItem64,
        /// <summary>
        /// LAST is one past the final real member, so every member from OPEN onward satisfies NULL
        /// &lt; v &lt; LAST.
        /// </summary>
        LAST
    }

    /// <summary>
    /// Repeats NULL and the next 67 members of SimRequestId in the same order, so shared names have
    /// equal values; for example, RequestFacilitiesList is 0xF0000043 in both. Its LAST is
    /// 0xF0000044, which equals SimRequestId.ChangeVehicle, so the two LAST values are not
    /// interchangeable.
    /// </summary>
    internal enum SimSystemRequestId : uint
    {
        NULL = 0xF0000000,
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
    /// Each member is a single bit from 0x10000 upward, and members combine with |; for example,
    /// TERRAIN | BATHYMETRY is 0x50000. IGNORE_WAVES and TERRAIN_AVG share 0x80000. A value holding
    /// that bit tests true for both names with HasFlag and may print under either name.
    /// </summary>
    [Flags]
    internal enum SeaSurfaceFlags
    {
        TERRAIN = 65536,
        PLATFORMS = 131072,
        BATHYMETRY = 262144,
        IGNORE_WAVES = 524288,
        TERRAIN_AVG = 524288
    }

    /// <summary>
    /// DEFAULT is 0, the empty set. The other members are bits 1, 2 and 16 and combine with |; for
    /// example, FAST_REPEAT_TIMER | GROUPID_IS_PRIORITY is 17. HasFlag(DEFAULT) is true for every
    /// value, so test for no flags with == DEFAULT.
    /// </summary>
    [Flags]
    public enum TimerFlags
    {
        DEFAULT = 0,
        FAST_REPEAT_TIMER = 1,
        SLOW_REPEAT_TIMER = 2,
        GROUPID_IS_PRIORITY = 16
    }

    /// <summary>
    /// Values run without gaps from 0 to 37. Values 2 to 9 are the eight compass directions,
    /// clockwise from N. GATE_A to GATE_Z occupy 12 to 37, so a gate letter's zero-based position
    /// in the alphabet is the value minus 12; GATE_C, which is 14, gives 2.
    /// </summary>
    internal enum ParkingSpotType
    {
        SIMCONNECT_PARKING_NONE = 0,
        SIMCONNECT_PARKING_PARKING = 1,
        SIMCONNECT_PARKING_N_PARKING = 2,
        SIMCONNECT_PARKING_NE_PARKING = 3,
        SIMCONNECT_PARKING_E_PARKING = 4,
        SIMCONNECT_PARKING_SE_PARKING = 5,
        SIMCONNECT_PARKING_S_PARKING = 6,
        SIMCONNECT_PARKING_SW_PARKING = 7,
        SIMCONNECT_PARKING_W_PARKING = 8,
        SIMCONNECT_PARKING_NW_PARKING = 9,
        SIMCONNECT_PARKING_GATE = 10,
        SIMCONNECT_PARKING_DOCK = 11,
        SIMCONNECT_PARKING_GATE_A = 12,
        SIMCONNECT_PARKING_GATE_B = 13,
        SIMCONNECT_PARKING_GATE_C = 14,
        SIMCONNECT_PARKING_GATE_D = 15,
        SIMCONNECT_PARKING_GATE_E = 16,
        SIMCONNECT_PARKING_GATE_F = 17,
        SIMCONNECT_PARKING_GATE_G = 18,
        SIMCONNECT_PARKING_GATE_H = 19,
        SIMCONNECT_PARKING_GATE_I = 20,
        SIMCONNECT_PARKING_GATE_J = 21,
        SIMCONNECT_PARKING_GATE_K = 22,
        SIMCONNECT_PARKING_GATE_L = 23,
        SIMCONNECT_PARKING_GATE_M = 24,
        SIMCONNECT_PARKING_GATE_N = 25,
        SIMCONNECT_PARKING_GATE_O = 26,
        SIMCONNECT_PARKING_GATE_P = 27,
        SIMCONNECT_PARKING_GATE_Q = 28,
        SIMCONNECT_PARKING_GATE_R = 29,
        SIMCONNECT_PARKING_GATE_S = 30,
        SIMCONNECT_PARKING_GATE_T = 31,
        SIMCONNECT_PARKING_GATE_U = 32,
        SIMCONNECT_PARKING_GATE_V = 33,
        SIMCONNECT_PARKING_GATE_W = 34,
        SIMCONNECT_PARKING_GATE_X = 35,
        SIMCONNECT_PARKING_GATE_Y = 36,
        SIMCONNECT_PARKING_GATE_Z = 37
    }

    /// <summary>
    /// Values run from 0 to 26 and are set explicitly, so inserting a member here does not renumber
    /// the others. An incoming code above 26 still casts to this type, but it has no named member.
    /// </summary>
    internal enum ReceiveKind
    {
        NULL = 0,
        EXCEPTION = 1,
        OPEN = 2,
        QUIT = 3,
        EVENT = 4,
        EVENT_OBJECT_ADDREMOVE = 5,
        EVENT_FILENAME = 6,
        EVENT_FRAME = 7,
        SIMOBJECT_DATA = 8,
        SIMOBJECT_DATA_BYTYPE = 9,
        WEATHER_OBSERVATION = 10,
        CLOUD_STATE = 11,
        ASSIGNED_OBJECT_ID = 12,
        RESERVED_KEY = 13,
        CUSTOM_ACTION = 14,
        SYSTEM_STATE = 15,
        CLIENT_DATA = 16,
        EVENT_WEATHER_MODE = 17,
        AIRPORT_LIST = 18,
        VOR_LIST = 19,
        NDB_LIST = 20,
        WAYPOINT_LIST = 21,
        EVENT_MULTIPLAYER_SERVER_STARTED = 22,
        EVENT_MULTIPLAYER_CLIENT_STARTED = 23,
        EVENT_MULTIPLAYER_SESSION_ENDED = 24,
        EVENT_RACE_END = 25,
        EVENT_RACE_LAP = 26
    }
}
