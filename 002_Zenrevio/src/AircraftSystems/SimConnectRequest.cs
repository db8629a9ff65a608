/*
 * Request identifiers for SimConnect calls; only NULL, OPEN and MapClientEventToSimEvent have
 * explicit values, and every other member takes the value of the member before it plus one.
 */
namespace AircraftSystems
{
    /// <summary>
    /// The uint backing type is required because 4026531840 and the values after it exceed
    /// int.MaxValue, 2147483647.
    /// </summary>
    internal enum SimConnectRequest : uint
    {
        NULL = 4026531840U,
        OPEN = 4026531841U,
        /// <summary>
        /// Implicit numbering gives CLOSE 4026531842 and TEST 4026531843.
        /// </summary>
        CLOSE,
        TEST,
        /// <summary>
        /// The explicit 4026531844 equals TEST plus one, so it matches implicit numbering and also
        /// fixes the start of the run that follows; TransmitClientEvent is 4026531845.
        /// </summary>
        MapClientEventToSimEvent = 4026531844U,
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
        /// Sixty-four members after MapClientEventToSimEvent, LAST comes out at 4026531908;
        /// inserting a member anywhere in that run shifts every later value.
        /// </summary>
        LAST
    }
}
