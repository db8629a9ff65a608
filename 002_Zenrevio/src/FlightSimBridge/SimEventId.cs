/*
 * Numbers operations and events as unsigned codes in a high range: NULL holds the base 0xF0000000,
 * each later member is one greater than the one before, and LAST closes the range.
 */
namespace FlightSimBridge
{
    internal enum SimEventId : uint
    {
        /// <summary>
        /// Subtracting NULL from a member gives its position in the sequence, for example Text is
        /// 0xF0000040, so its index is 64.
        /// </summary>
        NULL = 0xF0000000,
        OPEN = 0xF0000001,
        CLOSE = 0xF0000002,
        TEST = 0xF0000003,
        /// <summary>
        /// Every value is written out explicitly, so a new member needs an unused code; reusing an
        /// existing one would make two names compare equal.
        /// </summary>
        MapClientEventToSimEvent = 0xF0000004,
        TransmitClientEvent = 0xF0000005,
        SetSystemEventState = 0xF0000006,
        AddClientEventToNotificationGroup = 0xF0000007,
        RemoveClientEvent = 0xF0000008,
        SetNotificationGroupPriority = 0xF0000009,
        ClearNotificationGroup = 0xF000000A,
        RequestNotificationGroup = 0xF000000B,
        AddToDataDefinition = 0xF000000C,
        ClearDataDefinition = 0xF000000D,
        RequestDataOnSimObject = 0xF000000E,
        RequestDataOnSimObjectType = 0xF000000F,
        SetDataOnSimObject = 0xF0000010,
        MapInputEventToClientEvent = 0xF0000011,
        SetInputGroupPriority = 0xF0000012,
        RemoveInputEvent = 0xF0000013,
        ClearInputGroup = 0xF0000014,
        SetInputGroupState = 0xF0000015,
        RequestReservedKey = 0xF0000016,
        SubscribeToSystemEvent = 0xF0000017,
        UnsubscribeFromSystemEvent = 0xF0000018,
        /// <summary>
        /// The weather members take fourteen consecutive codes, 0xF0000019 through 0xF0000026.
        /// </summary>
        WeatherRequestInterpolatedObservation = 0xF0000019,
        WeatherRequestObservationAtStation = 0xF000001A,
        WeatherRequestObservationAtNearestStation = 0xF000001B,
        WeatherCreateStation = 0xF000001C,
        WeatherRemoveStation = 0xF000001D,
        WeatherSetObservation = 0xF000001E,
        WeatherSetModeServer = 0xF000001F,
        WeatherSetModeTheme = 0xF0000020,
        WeatherSetModeGlobal = 0xF0000021,
        WeatherSetModeCustom = 0xF0000022,
        WeatherSetDynamicUpdateRate = 0xF0000023,
        WeatherRequestCloudState = 0xF0000024,
        WeatherCreateThermal = 0xF0000025,
        WeatherRemoveThermal = 0xF0000026,
        /// <summary>
        /// The AI members follow with seven consecutive codes, 0xF0000027 through 0xF000002D.
        /// </summary>
        AICreateParkedATCAircraft = 0xF0000027,
        AICreateEnrouteATCAircraft = 0xF0000028,
        AICreateNonATCAircraft = 0xF0000029,
        AICreateSimulatedObject = 0xF000002A,
        AIReleaseControl = 0xF000002B,
        AIRemoveObject = 0xF000002C,
        AISetAircraftFlightPlan = 0xF000002D,
        ExecuteMissionAction = 0xF000002E,
        CompleteCustomMissionAction = 0xF000002F,
        CameraSetRelative6DOF = 0xF0000030,
        MenuAddItem = 0xF0000031,
        MenuDeleteItem = 0xF0000032,
        MenuAddSubItem = 0xF0000033,
        MenuDeleteSubItem = 0xF0000034,
        RequestSystemState = 0xF0000035,
        SetSystemState = 0xF0000036,
        MapClientDataNameToID = 0xF0000037,
        CreateClientData = 0xF0000038,
        AddToClientDataDefinition = 0xF0000039,
        ClearClientDataDefinition = 0xF000003A,
        RequestClientData = 0xF000003B,
        SetClientData = 0xF000003C,
        FlightLoad = 0xF000003D,
        FlightSave = 0xF000003E,
        FlightPlanLoad = 0xF000003F,
        Text = 0xF0000040,
        SubscribeToFacilities = 0xF0000041,
        UnsubscribeToFacilities = 0xF0000042,
        RequestFacilitiesList = 0xF0000043,
        /// <summary>
        /// LAST sits one past RequestFacilitiesList, so a check of NULL &lt;= id &lt; LAST covers
        /// all 68 members before it.
        /// </summary>
        LAST = 0xF0000044
    }
}
