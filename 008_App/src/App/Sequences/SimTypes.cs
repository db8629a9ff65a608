using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Resources;
namespace App.Sequences
{
    /// <summary>
    /// Message codes for requests sent to the simulator. The order is significant because each
    /// member after NULL takes the previous value plus one, so inserting or removing a member
    /// shifts every later code.
    /// </summary>
    internal enum SendMessageId : uint
    {
        /// <summary>
        /// Codes start at 0xF0000000 rather than zero, so OPEN is 0xF0000001, CLOSE is 0xF0000002
        /// and so on.
        /// </summary>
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
        /// <summary>
        /// LAST marks the end of the list and is one past the final real code; range checks can use
        /// it as an exclusive upper bound, so new codes belong above it.
        /// </summary>
        LAST,
    };
    /// <summary>
    /// Other traffic response parameter types.
    /// </summary>
    internal enum AtcParamType : int
    {
        /// <summary>
        /// Message ID (DWORD, indicates message type).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGID,

        /// <summary>
        /// Message status (BOOL, indicates if the message was able to be decoded).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS,

        /// <summary>
        /// Airport ICAO identifier (char, 5 characters max + \0).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT,

        /// <summary>
        /// Flight plan (char).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN,

        /// <summary>
        /// Simulation object type (SIMCONNECT_SIMOBJECT_TYPE).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_POSITION,

        /// <summary>
        /// Comm radio frequency (DWORD in hertz).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ,

        /// <summary>
        /// Transponder code (DWORD).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE,

        /// <summary>
        /// Taxi route (char).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE,

        /// <summary>
        /// Runway index (DWORD). Indicates which runway is selected for an ATC command, from 1 to the number of
        /// runways at the airport. 
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX,

        /// <summary>
        /// Parking index (DWORD). Indicates which parking space is selected for an ATC command, from 1 to the
        /// number of parking spaces at the airport.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX,

        /// <summary>
        /// ATC "pattern" data, including flight phase (enter, base, etc and the runway being used for the
        /// pattern). ATC pattern data is used during landing approaches.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA,

        /// <summary>
        /// Direction (FLOAT32).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_HEADING,

        /// <summary>
        /// Altitude (LONG32).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE,

        /// <summary>
        /// Airspeed (LONG32).
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED,

        /// <summary>
        /// ATC menu items. This data is the names of all the menu items separated by "\n" (newline) as one string.
        /// For example, of the names "a", "b" and "c" would be represented as "a\nb\nc" within the string.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS,

        /// <summary>
        /// Whether or not the sender is a pilot.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN,

        /// <summary>
        /// A single or multiple ATC strings separated by a space character (depending on the message). These strings
        /// are used to contain waypoint IDs and or airport IDs.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID,

        /// <summary>
        /// ATC traffic intialization status messages (first message sent only). This status data indicates what problem,
        /// if any, occurred with an ATC intialization message.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_INITREASON,

        /// <summary>
        /// A message ID that can be used to identify which QM was sent in a response received by an ATC object.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_QMID,

        /// <summary>
        /// Airport taxi parking space names.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME,

        /// <summary>
        /// Time of day the message was sent. This is expressed in seconds past 12 AM.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_SIMTIME,

        /// <summary>
        /// Identifies specific traffic objects to a controller. Data type is DWORD.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID,

        /// <summary>
        /// Indicates which specific type of instrument landing system approach is being used. Data type is LONG32.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX,

        /// <summary>
        /// Indicates if the received ILS approach is a standard approach, or a circling approach.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH,

        /// <summary>
        /// The ATC name of an ATC message sender. Data type is char.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER,

        /// <summary>
        /// The ATC name of an ATC message intended recipient. Data type is char.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER,

        /// <summary>
        /// Strings. These parameters are used to hold data for any message received from an ATC object.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 0x00008000,
    }
    /// <summary>
    /// Where audio is sent. The values are explicit, so members can be reordered without changing
    /// any stored or transmitted number.
    /// </summary>
    internal enum AudioRoute : int
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4
    }
    /// <summary>
    /// Indicates the taxi clearance state from ATC.
    /// </summary>
    internal enum TaxiClearanceState : int
    {
        /// <summary>
        /// No recent taxi clearance.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Hold short.
        /// </summary>
        HOLDSHORT = 1,
        /// <summary>
        /// Taxi and hold short.
        /// </summary>
        TAXI_AND_HOLD = 2,
        /// <summary>
        /// Cleared taxi (can enter takeoff runway).
        /// </summary>
        CLEARED = 3,
        /// <summary>
        /// Out of ATC area or non-participating airport.
        /// </summary>
        OUT_OF_AREA = 4
    }
    /// <summary>
    /// Two-state switch with explicit values, so OFF is 0 and ON is 1 when cast to int.
    /// </summary>
    internal enum OnOffState : int
    {
        OFF = 0,
        ON = 1
    }
    /// <summary>
    /// Always is 0, which makes it the value of a default-initialised field.
    /// </summary>
    internal enum UpdateMode : int
    {
        Always = 0,
        OnChanged = 1
    }
    /// <summary>
    /// How a new set is combined with the existing one. Replace is 0 and is therefore the value of
    /// a default-initialised field.
    /// </summary>
    internal enum SetOperation : int
    {
        Replace = 0,
        Intersect = 1,
        Union = 2,
        Xor = 3,
        Exclude = 4,
        Complement = 5
    }

    /// <summary>
    /// Defines how inlined reference type members are sent or received during
    /// an operation.
    /// </summary>
    [Flags]
    internal enum MemberHandlingOptions : int
    {
        /// <summary>Specifies normal resolution of references in arguments or return values.</summary>
        Include = 0,
        /// <summary>Ignore inlined references, use the identifier alone.</summary>
        Ignore = 1,
        /// <summary>Populate reference objects that are only identified by their ostensible type and ID.</summary>
        Populate = 2,
        /// <summary>Ignore inlined references and populate reference objects that are only identified by their ostensible type and ID.</summary>
        IgnoreAndPopulate = 3,
    }
    /// <summary>
    /// Defines how inlined reference type members are sent or received during
    /// an operation.
    /// </summary>
    internal enum IncludeMode : int
    {
        /// <summary>Specifies normal resolution of references in arguments or return values.</summary>
        Include = 0,
        /// <summary>Ignore inlined references, use the identifier alone.</summary>
        Ignore = 1,
    }
    /// <summary>
    /// Flags enum; None is 0, so it means neither capture option is set. Both options together give
    /// 3.
    /// </summary>
    [Flags]
    internal enum ExecutionContextOptions : int
    {
        /// <summary>Specifies that the default threading configuration be applied.</summary>
        None = 0,
        /// <summary>Specifies that a scheduling context is captured and used.</summary>
        UseSchedulingContext = 1,
        /// <summary>Specifies that the execution context is captured and used.</summary>
        FlowExecutionContext = 2,
    }
    /// <summary>
    /// Phases carry implicit values from PreFlight = 0 up to Done = 7, so reordering members
    /// changes their numbers. A default FlightPhase is PreFlight.
    /// </summary>
    internal enum FlightPhase : int
    {
        PreFlight,
        Takeoff,
        Climb,
        Cruise,
        Descent,
        Approach,
        GA,
        Done
    };
    /// <summary>
    /// Implicit values starting at 0, so a default AircraftState is ColdAndDark.
    /// </summary>
    internal enum AircraftState : int
    {
        /// <summary>
        /// Aircraft at default cold and dark (mode 2 and 3).
        /// </summary>
        ColdAndDark,
        /// <summary>
        /// Ready for push back.
        /// </summary>
        Ready,
        /// <summary>
        /// APU started.
        /// </summary>
        ApuStarted
    };
    /// <summary>
    /// Pack = 1 removes padding, giving an 8-byte struct with Low at offset 0 and High at offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 0x00000001)]
    internal struct UIntPair
    {
        /// <summary>
        /// Low holds the lower 32 bits of the pair; it is the first field, so it sits at offset 0.
        /// </summary>
        public uint Low;
        public uint High;
    }
    /// <summary>
    /// Explicit layout of 0x16 (22) bytes. The header fills offsets 0 to 5, then one byte per
    /// control bit runs from 0x6 to 0x15. Any new field must keep within Size, or the marshalled
    /// buffer will not hold it.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Explicit, Size = 0x16)]
    public struct DriveControlWord
    {
        /// <summary>
        /// [PacketHeader] Header
        /// </summary>
        [FieldOffset(0x0)]
        private PacketHeader head;

        /// <summary>
        /// [0/1] Switch On
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x6)]
        public bool Switch_On;

        /// <summary>
        /// [0/1] Enable Voltage
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x7)]
        public bool Enable_Voltage;

        /// <summary>
        /// [0/1] Quick Stop
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x8)]
        public bool Quick_Stop;

        /// <summary>
        /// [0/1] Enable operation
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x9)]
        public bool Enable_operation;

        /// <summary>
        /// [0/1] New_Setpoint
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xA)]
        public bool New_Setpoint;

        /// <summary>
        /// [0/1] Change_Set_Imediatly
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xB)]
        public bool Change_Set_Imediatly;

        /// <summary>
        /// [0/1] Abs_Rel
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xC)]
        public bool Abs_Rel;

        /// <summary>
        /// [0/1] Fault_Reset
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xD)]
        public bool Fault_Reset;

        /// <summary>
        /// [0/1] Stop
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xE)]
        public bool Stop;

        /// <summary>
        /// [bool] reserved memory BIT 
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0xF)]
        public bool reserved_1;

        /// <summary>
        /// [bool] reserved memory BIT 
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x10)]
        public bool reserved_2;

        /// <summary>
        /// [bool] Manufacturer specific
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x11)]
        public bool Manufacturer_Specific_1;

        /// <summary>
        /// [bool] Manufacturer specific
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x12)]
        public bool Manufacturer_Specific_2;

        /// <summary>
        /// [bool] Manufacturer specific
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x13)]
        public bool Manufacturer_Specific_3;

        /// <summary>
        /// [bool] Manufacturer specific
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x14)]
        public bool Manufacturer_Specific_4;

        /// <summary>
        /// [bool] Manufacturer specific
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        [FieldOffset(0x15)]
        public bool Manufacturer_Specific_5;
    }
    /// <summary>
    /// All fields start at offset 0 and overlap, so writing one reinterprets the same bytes as the
    /// others. For example, AsSingle = 1.0f reads back as AsUInt32 = 0x3F800000. The struct is as
    /// large as its largest member.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 0x00000008)]
    internal struct ValueUnion
    {
        [FieldOffset(0x0)]
        public uint AsUInt32;
        [FieldOffset(0x0)]
        public int AsInt32;
        /// <summary>
        /// AsRawInt32 shares the exact bytes of AsInt32 and has the same type, so the two always
        /// read the same value.
        /// </summary>
        [FieldOffset(0x0)]
        public int AsRawInt32;
        [FieldOffset(0x0)]
        public float AsSingle;
        /// <summary>
        /// AsDouble overlaps AsUIntPair, so Low is its low-order 32 bits on a little-endian
        /// machine.
        /// </summary>
        [FieldOffset(0x0)]
        public double AsDouble;
        [FieldOffset(0x0)]
        public UIntPair AsUIntPair;
        [FieldOffset(0x0)]
        public StateVector AsRecordB;
        [FieldOffset(0x0)]
        public HeaderRecord AsRecordC;
        [FieldOffset(0x0)]
        public PackedTriple AsRecordD;
        [FieldOffset(0x0)]
        public SectorData AsRecordE;
    }

    /// <summary>
    /// Produces a struct that enumerates values of type T0. The struct constraint means the result
    /// is returned by value, with no heap allocation.
    /// </summary>
    internal interface IValueProvider<out T0, T1> where T1 : struct, IValueEnumerator<T0>
    {
        T1 CreateValue();
    }

    /// <summary>
    /// Flags enum that combines bitwise; TAGGED | UNBLOCK gives 3.
    /// </summary>
    [Flags]
    internal enum UnblockRequestFlags : int
    {
        /// <summary>
        /// Default events are immediately delivered to the client.
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// Tagged events are queued on the server and delivered 
        /// to the client on request.
        /// </summary>
        TAGGED = 0x00000001,
        UNBLOCK = 0x00000002
    }
}
