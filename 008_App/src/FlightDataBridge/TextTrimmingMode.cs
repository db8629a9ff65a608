/*
 * Declares standalone enums for text trimming, numbered command identifiers, navaid kinds,
 * access-rights bit sets and EFIS switch bits. It also declares a serialization error callback,
 * identity and doubly linked node interfaces, and a fixed-width name/value struct. Apart from the
 * generic node interface extending the plain one, the declarations do not refer to each other.
 * Callers use each one on its own.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace FlightDataBridge
{
    internal enum TextTrimmingMode
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5,
    }

    /// <summary>
    /// The identifiers start at 0xF0000000 and rise by one per command, so OPEN is the base plus 1
    /// and CLOSE the base plus 2. The uint backing type is needed because the base lies above
    /// int.MaxValue. LAST, at 0xF000006B, is one past ATCGetCurrentClearance.
    /// </summary>
    internal enum SimConnectCommand : uint
    {
        NULL = 0xF0000000,
        OPEN = 0xF0000001,
        CLOSE = 0xF0000002,
        TEST = 0xF0000003,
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
        WeatherRequestInterpolatedStations = 0xF0000044,
        SceneryCreateObject = 0xF0000045,
        SceneryRemoveObject = 0xF0000046,
        SceneryMoveObject = 0xF0000047,
        SceneryDetectObject = 0xF0000048,
        CameraGetCurrentView = 0xF0000049,
        Draw3DLines = 0xF000004A,
        Draw3DText = 0xF000004B,
        CameraSetCurrentView = 0xF000004C,
        CameraRemove = 0xF000004D,
        VoiceCreate = 0xF000004E,
        QueueWaveOnVoice = 0xF000004F,
        QueueWaveDataOnVoice = 0xF0000050,
        PlayVoice = 0xF0000051,
        StopVoice = 0xF0000052,
        SetVoiceLooping = 0xF0000053,
        SetVoiceVolume = 0xF0000054,
        SetVoiceVolumeMax = 0xF0000055,
        SetVoiceVolumeMin = 0xF0000056,
        SetVoicePitch = 0xF0000057,
        SetVoicePosition = 0xF0000058,
        SetVoiceVelocity = 0xF0000059,
        SetVoiceConeOrientation = 0xF000005A,
        SetVoiceConeAngles = 0xF000005B,
        SetVoiceConeOuterVol = 0xF000005C,
        SetVoiceFlush = 0xF000005D,
        VoiceDestroy = 0xF000005E,
        GetVoiceVolume = 0xF000005F,
        GetVoicePitch = 0xF0000060,
        GetVoiceTimeRemaining = 0xF0000061,
        ATCSubscribeToMessages = 0xF0000062,
        ATCUnsubscribeToMessages = 0xF0000063,
        ATCSendTextMessage = 0xF0000064,
        ATCSendVoiceMessage = 0xF0000065,
        ATCRequestAgentList = 0xF0000066,
        ATCChooseMenuItem = 0xF0000067,
        ATCRegisterAgent = 0xF0000068,
        ATCUnregisterAgent = 0xF0000069,
        ATCGetCurrentClearance = 0xF000006A,
        LAST = 0xF000006B,
    }

    /// <summary>
    /// The callback receives the object being processed, the streaming context, and a context
    /// describing the error.
    /// </summary>
    internal delegate void SerializationErrorHandler(
        object o,
        StreamingContext context,
        SerializationErrorContext errorContext);

    internal interface IIdentifiable
    {
        int Id { get; }
    }

    internal interface ILinkedNode
    {
        ILinkedNode Next { get; }
        ILinkedNode Previous { get; }
    }

    /// <summary>
    /// The new members hide the untyped Next and Previous, so an implementer must supply both sets,
    /// typically with explicit interface implementation. The out modifier lets a node of a derived
    /// element type be used where a node of a base element type is expected.
    /// </summary>
    internal interface ILinkedNode<out T> : ILinkedNode
    {
        new ILinkedNode<T> Next { get; }
        new ILinkedNode<T> Previous { get; }
    }

    /// <summary>
    /// No values are given, so AIRPORT through VOR are 0 to 3. COUNT is 4, the number of members
    /// before it.
    /// </summary>
    internal enum NavaidType2
    {
        AIRPORT,
        WAYPOINT,
        NDB,
        VOR,
        COUNT,
    }

    internal enum BufferReadMode
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }

    /// <summary>
    /// The only named values are 12 and 13. A default or zero-initialized value therefore matches
    /// no member.
    /// </summary>
    internal enum AutopilotPanelKind
    {
        MCP_PRO = 12,
        EFIS = 13,
    }

    /// <summary>
    /// UpdatedContent is 6, which is ModifyExistingContent (2) combined with a bit of value 4 that
    /// has no name of its own.
    /// </summary>
    [Flags]
    internal enum ContentAccess
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }

    /// <summary>
    /// StandardRights occupies bits 16 to 19. The other members are single low bits, so any of them
    /// can be OR-ed onto StandardRights without overlap.
    /// </summary>
    [Flags]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 0x000F0000,
        Query = 0x0001,
        MapWrite = 0x0002,
        MapRead = 0x0004,
        MapExecute = 0x0008,
        SectionExtendSize = 0x0010,
    }

    /// <summary>
    /// Name is marshaled as an inline character buffer fixed at 64 characters, so longer names are
    /// cut to fit. With Pack = 1, Value follows that buffer directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AutopilotModes
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Name;
        public uint Value;
    }

    [Flags]
    internal enum WaitMode
    {
        DEFAULT = 0,
        BLOCK = 1,
    }

    /// <summary>
    /// All is 3, exactly Objects | Arrays, so testing for All requires both bits.
    /// </summary>
    [Flags]
    internal enum ExpandTargets
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }

    /// <summary>
    /// Each switch constant is a single bit, 1 &lt;&lt; (n - 1), so SW_5 is 16. GFEFIS_MASK_SEL1
    /// (15) covers switches 1 to 4, and GFEFIS_MASK_SEL2 (240) covers switches 5 to 8. For example,
    /// a state of 0x13 masked with 240 gives 16, meaning only switch 5 in that group is set.
    /// </summary>
    internal enum EfisSwitchFlags
    {
        GFEFIS_SW_1 = 1,
        GFEFIS_SW_2 = 2,
        GFEFIS_SW_3 = 4,
        GFEFIS_SW_4 = 8,
        GFEFIS_SW_5 = 16,
        GFEFIS_SW_6 = 32,
        GFEFIS_SW_7 = 64,
        GFEFIS_SW_8 = 128,
        GFEFIS_SW_9 = 256,
        GFEFIS_SW_10 = 512,
        GFEFIS_SW_11 = 1024,
        GFEFIS_SW_12 = 2048,
        GFEFIS_SW_13 = 4096,
        GFEFIS_SW_14 = 8192,
        GFEFIS_SW_15 = 16384,
        GFEFIS_SW_16 = 32768,
        GFEFIS_MASK_SEL1 = 15,
        GFEFIS_MASK_SEL2 = 240,
    }
}
