/// <summary>
/// Request kinds as uint codes starting at NULL = 0xF0000000. Each later member takes the previous
/// value plus one, so OPEN is 0xF0000001, CLOSE is 0xF0000002 and TEST is 0xF0000003. The high base
/// keeps these codes apart from small ids such as 0 or 1. Inserting or reordering a member shifts
/// the code of every member after it, so any stored or exchanged values stop matching. LAST sits
/// one above the final real member, MenuAddSubItem64.
/// </summary>
enum SimulatorRequestId : uint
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
