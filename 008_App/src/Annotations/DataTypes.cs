/*
 * Declares data contracts with no method bodies: collection interfaces whose edit operations
 * return an IPersistentList<T> or IStack<T> instead of void, an asynchronous request-handler
 * contract, small enums for modes, outcomes, scopes and filter operators, and several structs. Two
 * structs fix their memory layout: DriveStatusWord by explicit byte offsets and PlanePositionData
 * by packed sequential order, so field order and field sizes are part of their binary format.
 * IPlaneState puts many aircraft getters and setters behind one interface, and ClientEventId
 * numbers a consecutive run of identifiers upward from 0xF0000000. With no code to run there is no
 * call order to keep; the rules to keep are layout, numbering and default values.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
    /// <summary>
    /// List contract whose edit operations (Add, Insert, Remove, SetItem and the rest) each return
    /// an IPersistentList&lt;T&gt; rather than void, so a caller must keep the returned instance to
    /// see the result of the edit. Read access comes from IReadOnlyList&lt;T&gt;, which supplies
    /// the indexer and Count.
    /// </summary>
    internal interface IPersistentList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the list typed as IPersistentList&lt;T&gt;; the contract itself says nothing
        /// about copying.
        /// </summary>
        IPersistentList<T> ToReadOnly();

        /// <summary>
        /// Each search and each value-based removal or replacement takes its comparer as an
        /// argument, so equality is chosen per call and not fixed by the list.
        /// </summary>
        int IndexOfRange(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);

        int LastIndexOfRange(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);

        IPersistentList<T> Add(T item);

        IPersistentList<T> AddRange(System.Collections.Generic.IEnumerable<T> items);

        IPersistentList<T> Insert(int index, T item);

        IPersistentList<T> InsertRange(int index, System.Collections.Generic.IEnumerable<T> items);

        IPersistentList<T> Remove(T item, System.Collections.Generic.IEqualityComparer<T> comparer);

        IPersistentList<T> RemoveAll(System.Predicate<T> match);

        /// <summary>
        /// Takes a whole sequence and a comparer and returns a list, like the single-item Remove
        /// above.
        /// </summary>
        IPersistentList<T> ExceptWith(System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> comparer);

        IPersistentList<T> RemoveRange(int index, int count);

        IPersistentList<T> RemoveAt(int index);

        IPersistentList<T> SetItem(int index, T item);

        IPersistentList<T> Replace(T oldValue, T newValue, System.Collections.Generic.IEqualityComparer<T> comparer);
    }

    /// <summary>
    /// Stack counterpart of IPersistentList&lt;T&gt;: Push and Pop return an IStack&lt;T&gt;
    /// instead of changing the stack in place, and Peek reads the top item without returning a new
    /// stack.
    /// </summary>
    internal interface IStack<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        IStack<T> ToReadOnly();

        T Peek();

        IStack<T> Push(T item);

        /// <summary>
        /// Returns the resulting stack, not the removed item; to get the item and the shorter
        /// stack, a caller uses Peek first and then Pop.
        /// </summary>
        IStack<T> Pop();
    }

    /// <summary>
    /// The constraint ties each request type to its response type, so a handler for a request
    /// declared as IRequest&lt;int&gt; must return Task&lt;int&gt;. Because TRequest is marked in,
    /// a handler written for a base request type can be used where a handler for a derived request
    /// type is expected.
    /// </summary>
    internal interface IRequestHandler<in TRequest, TResponse> where TRequest : IRequest<TResponse>
    {
        System.Threading.Tasks.Task<TResponse> Handle(TRequest request, System.Threading.CancellationToken cancellationToken);
    }

    /// <summary>
    /// Ignore is member 0, so a default or unset DataLoadMode means Ignore.
    /// </summary>
    internal enum DataLoadMode
    {
        Ignore,
        Load
    }

    /// <summary>
    /// FAILED is member 0, so a zero or default value reads as FAILED rather than as no result.
    /// </summary>
    internal enum RunOutcome
    {
        FAILED,
        CRASHED,
        SUCCEEDED
    }

    internal enum SimObjectScope
    {
        USER,
        ALL,
        AIRCRAFT,
        HELICOPTER,
        BOAT,
        GROUND
    }

    internal enum WeatherMode
    {
        THEME,
        RWW,
        CUSTOM,
        GLOBAL
    }

    /// <summary>
    /// None is 0 and is therefore the default value.
    /// </summary>
    internal enum DateParseMode
    {
        None,
        DateTime,
        DateTimeOffset
    }

    /// <summary>
    /// Members are single bits, so they combine: COCKPIT_2D | ORTHOGONAL is 1 + 4 = 5, and a value
    /// of 0 has no named member.
    /// </summary>
    [Flags]
    internal enum CameraViewFlags
    {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 0x4
    }

    /// <summary>
    /// Replace is member 0, so an unset DuplicateAction means Replace, not Error.
    /// </summary>
    internal enum DuplicateAction
    {
        Replace,
        Ignore,
        Error
    }

    /// <summary>
    /// Two lookups: IsKnownName checks a string, and ResolveName maps an AircraftModelKind to a
    /// string.
    /// </summary>
    internal interface IDataNameResolver
    {
        bool IsKnownName(string name);

        string ResolveName(AircraftModelKind kind);
    }

    /// <summary>
    /// Explicit layout fixes the struct at 22 bytes: the header sits at offset 0, and the sixteen
    /// flags follow one byte each from offset 6 to 21, so 6 + 16 = 22 matches Size. Adding a field
    /// or changing an offset changes the binary form that Serializable and the marshalling
    /// attributes rely on.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveStatusWord
    {
        /// <summary>
        /// Bytes 0 to 5 are left for the header, because the first flag starts at offset 6.
        /// </summary>
        [FieldOffset(0)]
        private StatusHeader head;

        /// <summary>
        /// Each flag is marshalled as a single byte (U1) instead of the default four-byte Win32
        /// BOOL, which keeps one byte per flag and fits the 22-byte total.
        /// </summary>
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Ready_to_switch_on;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switched_on;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Operation_enabled;

        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;

        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Voltage_enabled;

        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_stop;

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_on_disabled;

        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Warning;

        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_specific;

        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Remote;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Target_reached;

        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Internal_Limit_active;

        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Setpoint_acknowledge;

        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Following_error;

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        /// <summary>
        /// Last flag, at offset 21, the final byte allowed by Size = 22.
        /// </summary>
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }

    /// <summary>
    /// Flag values combine by bitwise OR: MapRead | MapWrite is 4 + 2 = 6. The underlying type is
    /// uint, so StandardRights, which has several bits set, stays a positive value.
    /// </summary>
    [Flags]
    internal enum FileMapAccess : uint
    {
        StandardRights = 983040u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u
    }

    /// <summary>
    /// None is member 0, so an unset operator is None. And and Or sit in the same enum as the
    /// comparison operators.
    /// </summary>
    internal enum DataFilterOperator
    {
        None,
        Equals,
        NotEquals,
        Exists,
        LessThan,
        LessThanOrEquals,
        GreaterThan,
        GreaterThanOrEquals,
        And,
        Or,
        RegexEquals,
        StrictEquals,
        StrictNotEquals
    }

    /// <summary>
    /// Sequential layout with Pack = 1 means declaration order is byte order with no padding: six
    /// doubles fill offsets 0 to 47, OnGround sits at 48 and AirspeedIndicated at 52, giving 56
    /// bytes. Each SimVarInfo attribute pairs a field with a name and a unit string, so reordering
    /// the fields changes which offset each name lands on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlanePositionData
    {
        [SimVarInfo("Plane Latitude", "degrees")]
        public double Latitude;

        [SimVarInfo("Plane Longitude", "degrees")]
        public double Longitude;

        [SimVarInfo("Plane Altitude", "feet")]
        public double Altitude;

        [SimVarInfo("Plane Pitch Degrees", "degrees")]
        public double PitchDegrees;

        [SimVarInfo("Plane Bank Degrees", "degrees")]
        public double BankDegrees;

        [SimVarInfo("Plane heading Degrees magnetic", "degrees")]
        public double MagneticHeadingDegrees;

        /// <summary>
        /// Declared as uint although its unit string is "bool".
        /// </summary>
        [SimVarInfo("Sim on ground", "bool")]
        public uint OnGround;

        /// <summary>
        /// Also a uint, unlike the doubles above.
        /// </summary>
        [SimVarInfo("Airspeed indicated", "knots")]
        public uint AirspeedIndicated;
    }

    /// <summary>
    /// Extends IFlightDataSource with one method per aircraft value. Many getters take an int index
    /// (engine, tank, surface, light, switch, selector, axis), and no valid range is stated in the
    /// interface.
    /// </summary>
    public interface IPlaneState : IFlightDataSource
    {
        double GetLatitude();
        double GetLongitude();
        double GetAltitude();
        double GetPitchDegrees();
        double GetBankDegrees();
        double GetMagneticHeadingDegrees();
        double GetAirspeed();
        double GetVerticalSpeed();
        double GetGroundSpeed();
        double GetAngleOfAttack();
        double GetTemperature();
        bool IsOnGround();
        /// <summary>
        /// Axis values are read as float here but written as short through SetAxis, so reads and
        /// writes use different numeric types.
        /// </summary>
        float GetAxisValue(int axis);
        short GetIndicatorCode();
        double GetEngineValue(int engine);
        bool IsEngineRunning(int engine);
        double GetTankLevel(int tank);
        float GetTankCapacity(int tank);
        int GetEngineCount();
        ulong GetTimestamp();
        int GetFrameNumber();
        uint GetFlags();
        /// <summary>
        /// Gives two results: an int return value and a bool through valid.
        /// </summary>
        int TryReadStatus(out bool valid);
        int GetMode();
        double GetSurfacePosition(int surface);
        double GetSurfaceDeflection(int surface);
        float GetLightIntensity(int light);
        byte GetSwitchState(int switchIndex);
        int GetSelectorPosition(int selector);
        double GetCrossWind();
        double GetHeadWind();
        double GetTrueHeading();
        double ScaleValue(double value);
        bool IsFlagSet(int flag);
        double GetPitchRate();
        double GetRollRate();
        double GetYawRate();
        int ConvertToCode(double value);
        double GetAccelerationX();
        double GetAccelerationY();
        double GetAccelerationZ();
        float[] GetAllValues();
        bool IsSwitchOn(int switchIndex);
        bool IsLightOn(int light);
        bool IsAutopilotEngaged();
        string GetLabel(int index);
        bool IsParkingBrakeSet();
        bool IsFlapsExtended();
        double GetFuelTotal();
        double GetFuelReserve();
        bool IsGearDown();
        double GetTargetAltitude();
        double GetTargetHeading();
        bool IsConnected();
        int GetErrorCode();
        /// <summary>
        /// The setters that follow mirror some of the getters above; SetTransponderCode takes a
        /// ushort and SetSpoilers a short, not double.
        /// </summary>
        void SetLatitude(double latitude);
        void SetLongitude(double longitude);
        void SetAltitude(double altitude);
        double GetNormalizedThrottle();
        void SetParkingBrake(bool set);
        void SetGearDown(bool down);
        void SetFlapsIndex(int index);
        void SetThrottle(double throttle);
        void SetSwitches(bool first, bool second);
        void SetTransponderCode(ushort code);
        void SetSwitchAt(int index, bool on);
        void SetSpoilers(short position);
        void SetAxis(int axis, short value);
        void SetTrim(float trim);
        void SetTankLevel(int tank, float level);
        void SetEngineValue(int engine, float value);
        bool IsPowerOn();
        void SetControlByte(byte value);
        void SetHeadingBug(double heading);
        float GetLightLevel(int light);
        double GetPitchTrim();
        double GetRollTrim();
        double GetYawTrim();
        double GetSpeedBug();
        void SetSpeedBug(double speed);
        void SetAltitudeBug(double altitude);
        double GetVerticalBug();
        double GetCourseBug();
        void SetCourse(double course);
        void SetVerticalSpeed(double verticalSpeed);
        void SetAutopilotMaster(bool engaged);
        double GetRudderPosition();
        bool IsBatteryOn();
        bool IsAvionicsOn();
        double GetReferenceValue();
        /// <summary>
        /// Takes two latitude and longitude pairs and returns one double; the unit of the result is
        /// not fixed by the signature.
        /// </summary>
        double ComputeDistance(double latitude1, double longitude1, double latitude2, double longitude2);
        int GetStatusCode();
        float GetVolume();
        double GetCabinPressure();
        double GetOxygenLevel();
    }

    internal enum DistanceUnit
    {
        METERS,
        FEET
    }

    internal enum CameraReference
    {
        OBJECT_PANEL,
        OBJECT_VIRTUAL,
        OBJECT_CENTER,
        OBJECT_PILOT,
        TOWER,
        FIXED,
        WORLD_OBJECT,
        LATLONALT_ORTHOGONAL,
        OBJECT_AI_VIRTUAL
    }

    [Flags]
    internal enum ObjectEventFlags
    {
        CREATE = 1,
        DESTROY = 2,
        SIMULATE = 4,
        LOCATION_CHANGED = 8,
        EVENT = 0x10
    }

    /// <summary>
    /// Minimal forward-only enumeration contract: only Current and MoveNext, with no Reset or
    /// Dispose, unlike IEnumerator&lt;T&gt;.
    /// </summary>
    internal interface IStepEnumerator<T>
    {
        T Current { get; }

        bool MoveNext();
    }

    /// <summary>
    /// None is 0 and separate from Completed, so a default RequestStatus means no outcome rather
    /// than success.
    /// </summary>
    internal enum RequestStatus
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }

    /// <summary>
    /// Two int fields followed by four short fields, 16 bytes in total under the default sequential
    /// layout.
    /// </summary>
    internal struct GridCell
    {
        public int Major;

        public int Minor;

        public short Width;

        public short Height;

        public short Depth;

        public short Stride;
    }

    /// <summary>
    /// Values are consecutive from NULL = 0xF0000000 and rise by one per entry, so an entry's
    /// distance from NULL is its value minus 0xF0000000; TEST, for example, is 3.
    /// </summary>
    internal enum ClientEventId : uint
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
        WeatherRequestInterpolatedStations = 0xF0000044u,
        SceneryCreateObject = 0xF0000045u,
        SceneryRemoveObject = 0xF0000046u,
        SceneryMoveObject = 0xF0000047u,
        SceneryDetectObject = 0xF0000048u,
        CameraGetCurrentView = 0xF0000049u,
        Draw3DLines = 0xF000004Au,
        Draw3DText = 0xF000004Bu,
        CameraSetCurrentView = 0xF000004Cu,
        CameraRemove = 0xF000004Du,
        VoiceCreate = 0xF000004Eu,
        QueueWaveOnVoice = 0xF000004Fu,
        QueueWaveDataOnVoice = 0xF0000050u,
        PlayVoice = 0xF0000051u,
        StopVoice = 0xF0000052u,
        SetVoiceLooping = 0xF0000053u,
        SetVoiceVolume = 0xF0000054u,
        SetVoiceVolumeMax = 0xF0000055u,
        SetVoiceVolumeMin = 0xF0000056u,
        SetVoicePitch = 0xF0000057u,
        SetVoicePosition = 0xF0000058u,
        SetVoiceVelocity = 0xF0000059u,
        SetVoiceConeOrientation = 0xF000005Au,
        SetVoiceConeAngles = 0xF000005Bu,
        SetVoiceConeOuterVol = 0xF000005Cu,
        SetVoiceFlush = 0xF000005Du,
        VoiceDestroy = 0xF000005Eu,
        GetVoiceVolume = 0xF000005Fu,
        GetVoicePitch = 0xF0000060u,
        GetVoiceTimeRemaining = 0xF0000061u,
        ATCSubscribeToMessages = 0xF0000062u,
        ATCUnsubscribeToMessages = 0xF0000063u,
        ATCSendTextMessage = 0xF0000064u,
        ATCSendVoiceMessage = 0xF0000065u,
        ATCRequestAgentList = 0xF0000066u,
        ATCChooseMenuItem = 0xF0000067u,
        ATCRegisterAgent = 0xF0000068u,
        ATCUnregisterAgent = 0xF0000069u,
        ATCGetCurrentClearance = 0xF000006Au,
        /// <summary>
        /// LAST is one past ATCGetCurrentClearance (0xF000006A + 1), so every named identifier
        /// before it lies in the half-open range from NULL up to LAST.
        /// </summary>
        LAST = 0xF000006Bu
    }

    /// <summary>
    /// GOAL is member 0 and therefore the default WaypointKind.
    /// </summary>
    internal enum WaypointKind
    {
        GOAL,
        MISSION_OBJECTIVE,
        FLIGHT_SEGMENT,
        LANDING_TRIGGER
    }
}
