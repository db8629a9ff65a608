/*
 * Declares the contracts and value types that the interop layer shares, and holds no method bodies
 * or state of its own. The aircraft bridge interface is the central one. Callers read values from
 * it by integer id through typed query methods, push values back through setters, and exchange
 * weather observations, traffic and repositioning requests with it; because it extends
 * IDisposable, its owner disposes it when done. The enums name bit flags, categories, parking
 * spots and event identifiers. The structs and delegates fix the shapes of records, packed headers
 * and callbacks.
 */
using System;

namespace FlightSimInterop
{
    /// <summary>
    /// Extending IDisposable means whoever creates or receives a bridge releases it with Dispose
    /// once no further query or set calls will be made. Most members take an int id and return one
    /// typed value, so a caller picks the method whose return type matches the value it wants.
    /// </summary>
    internal interface IAircraftBridge : System.IDisposable
    {
        ObdeTro.CloudReport GetCloudReport();
        double IASAcceleration();
        bool QueryFlag(int id);
        bool QueryState(int id);
        double QueryValue(int id);
        double QueryLevel(int id);
        double QueryRate(int id);
        bool QueryStatus(int id);
        bool QueryCondition(int id);
        string QueryText(int id);
        string FormatValue(int id, bool active);
        double QueryQuantity(int id);
        double GetReferenceValue();
        double QueryAmount(int id);
        string FormatReading(int id, bool active);
        string QueryLabel(int id);
        float QuerySingle(int id);
        byte QueryByte(int id);
        byte QueryMode(int id);
        double getVisibility();
        bool QueryAvailability(int id);
        double QueryPosition(int id);
        double QueryAngle(int id);
        double QueryMagnitude(int id);
        double QueryFactor(int id);
        double QueryRatio(int id);
        double QueryOffset(int id);
        bool IsReady();
        double radioAlt();
        void Apply(_PLdoAUBaYnrLhq3AZfNRbm2BjyL state, bool enabled);
        void ApplyValues(double first, double second, double third);
        double QuerySetting(int id);
        void SetValue(int id, int value);
        void setEngineFailure(int side, bool failed);
        void setFlaps(int detent);
        void SetDoubleValue(int id, double value);
        void setFuelCutoff(int engine, bool open, bool enforce);
        void SetEnabled(bool enabled);
        /// <summary>
        /// Unlike the other setters, which return void, this one returns a bool that callers can
        /// check after asking for a frequency change.
        /// </summary>
        bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);
        void setSpoiler(float amount, bool arm);
        void SetWord(int id, ushort value);
        void setThrottlePosition(int engine, double value);
        double QueryTarget(int id);
        /// <summary>
        /// The id is a nullable int, so null is a legal argument here while every other id
        /// parameter in this interface requires a value.
        /// </summary>
        _F5f7DU3t1vN6YPhwBI2FiCD2LuG GetSetting(int? id);
        /// <summary>
        /// Takes the same setting type that GetSetting returns, so a fetched setting can be changed
        /// and written back under a plain int id.
        /// </summary>
        void SetSetting(int id, _F5f7DU3t1vN6YPhwBI2FiCD2LuG setting);
        void SendCommand(string command);
        void SendEvent(uint eventId);
        /// <summary>
        /// Both values come back through out parameters, so one call yields the pair and neither
        /// can be left unassigned when the method returns normally.
        /// </summary>
        void GetLocation(out System.Double first, out System.Double second);
        bool AddTrafficAircraft(BeldaLor.TCASAircraft aircraft);
        GalveVio.Weather.Observation GetObservationAtStation(string station);
        /// <summary>
        /// Each weather lookup comes in two forms. A Get method returns an Observation directly,
        /// while the matching Request method returns nothing and hands its result to the caller
        /// only through the Action&lt;string&gt; callback.
        /// </summary>
        void RequestObservationAtStation(string station, System.Action<string> callback);
        GalveVio.Weather.Observation GetObservationAtNearestStation(double latitude, double longitude);
        void RequestObservationAtNearestStation(double latitude, double longitude, System.Action<string> callback);
        GalveVio.Weather.Observation GetInterpolatedObservation(double latitude, double longitude, double altitude);
        void RequestInterpolatedObservation(double latitude, double longitude, double altitude, System.Action<string> callback);
        /// <summary>
        /// Accepts the same Observation type that the Get methods return, so a fetched observation
        /// can be passed back after its fields are changed.
        /// </summary>
        void SetObservation(GalveVio.Weather.Observation observation);
        void setElevator(double input);
        double TrimValue { get; set; }
        void ApplyAdjustment(double amount);
        void RegisterStatusProbe(IStatusProbe probe);
        GalveVio.AiTrafficObject[] GetAiTraffic();
        /// <summary>
        /// Both name and callback default to null, so a call with only the reposition data is
        /// valid. When a callback is given, it receives a uint.
        /// </summary>
        void Reposition(GalveVio.RepositionData data, string name = null, System.Action<uint> callback = null);
        /// <summary>
        /// Takes a uint object id, the same type that the Reposition callback delivers.
        /// </summary>
        void ReleaseObject(uint objectId);
    }

    /// <summary>
    /// The values run from 0 to 12 without gaps, so a cast value can index a 13-slot array
    /// directly. For example, Levers is 11, which is the twelfth slot.
    /// </summary>
    public enum PanelControlType
    {
        Switches = 0,
        SwitchMCP = 1,
        Indicators = 2,
        IndicatorMCP = 3,
        Gauges = 4,
        Displays = 5,
        Gates = 6,
        Numerical = 7,
        Audio = 8,
        Analog = 9,
        Encoders = 10,
        Levers = 11,
        CircuitBreakers = 12,
    }

    /// <summary>
    /// None is 0, so an uninitialized AudioOutput field reads as None until it is assigned.
    /// </summary>
    enum AudioOutput
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4,
    }

    /// <summary>
    /// As a struct, a ConfigRecord is copied on assignment and when passed by value, so changing a
    /// field on a copy leaves the original untouched. In a default instance, Name and Value are
    /// null and the numeric fields are zero.
    /// </summary>
    struct ConfigRecord
    {
        public System.String Name;
        public System.String Value;
        public System.Byte Flags;
        public System.Byte Kind;
        public System.Int32 Index;
    }

    /// <summary>
    /// Each value is a distinct power of two, so values combine with | and are tested with &amp;.
    /// For example, IFR | LEFTTURN is 9. Without FlagsAttribute, ToString on such a combination
    /// prints the number 9 rather than the names.
    /// </summary>
    enum ClearanceFlags
    {
        IFR = 1,
        CHANGED_ALT = 2,
        CHANGED_HDG = 4,
        LEFTTURN = 8,
        ATCLEAREDALT = 16,
        ASSIGNALTONMISSED = 32,
        INFLIGHTIFRREQUEST = 64,
        FIRSTAPPROACHASSIGNMENT = 128,
        DECLAREDPUBLISHEDMISSED = 256,
        ARRIVALDESCENT = 512,
    }

    /// <summary>
    /// Any void method taking one TFirst and one TSecond fits this delegate. For example,
    /// ParameterizedHandler&lt;string, int&gt; matches a method declared as void M(string s, int
    /// n).
    /// </summary>
    delegate void ParameterizedHandler<
    TFirst,
    TSecond>(
  TFirst t1,
  TSecond t2);

    interface IPanelItemInfo
    {
        string Label { get; }
        bool IsEnabled { get; }
        string Description { get; }
    }

    interface IValueProvider
    {
        object GetValue();
    }

    interface IRouteTable
    {
        _yD2ICUaCdaZbMkL3H4j6xYkb2Co GetEntry(int index);
        string GetName();
        void SetEntry(string key, string value);
    }

    /// <summary>
    /// The non-zero values are separate bits, so both options together are 3, and None (0) means
    /// neither is set.
    /// </summary>
    [System.Flags]
    enum SchedulingOptions
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2,
    }

    /// <summary>
    /// The values are consecutive from INVALID at 0 to WSTRINGV at 27. MAX is 28, one past the last
    /// real kind, so a valid kind satisfies 0 &lt; value &lt; MAX.
    /// </summary>
    enum DataType
    {
        INVALID = 0,
        INT32 = 1,
        INT64 = 2,
        FLOAT32 = 3,
        FLOAT64 = 4,
        STRING8 = 5,
        STRING32 = 6,
        STRING64 = 7,
        STRING128 = 8,
        STRING256 = 9,
        STRING260 = 10,
        STRINGV = 11,
        INITPOSITION = 12,
        MARKERSTATE = 13,
        WAYPOINT = 14,
        LATLONALT = 15,
        XYZ = 16,
        PBH = 17,
        OBSERVER = 18,
        OBJECT_DAMAGED_BY_WEAPON = 19,
        VIDEO_STREAM_INFO = 20,
        WSTRING8 = 21,
        WSTRING32 = 22,
        WSTRING64 = 23,
        WSTRING128 = 24,
        WSTRING256 = 25,
        WSTRING260 = 26,
        WSTRINGV = 27,
        MAX = 28,
    }

    interface ISubscriptionFilter
    {
        bool IsMatch(_92QnAwKODFZikOU57CslQa05PqE item);
    }

    /// <summary>
    /// Failed is 0, so a default or unassigned ResultStatus reads as Failed until it is set to
    /// Succeeded.
    /// </summary>
    enum ResultStatus
    {
        Failed = 0,
        Succeeded = 1,
    }

    /// <summary>
    /// RSA is 0, so it is the value a default EncryptionMode field holds.
    /// </summary>
    enum EncryptionMode
    {
        RSA = 0,
        Compatible = 1,
        None = 2,
    }

    /// <summary>
    /// ALL and ALL_CRAFT share the value 1, so parsing either name yields the same value, and
    /// ToString on 1 may return either name.
    /// </summary>
    enum ObjectCategory
    {
        USER = 0,
        ALL = 1,
        ALL_CRAFT = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        MISSION = 6,
        MOBILE_SCENERY = 7,
    }

    /// <summary>
    /// Pack = 1 with sequential layout places the fields back to back: Type at offset 0, Version at
    /// 1, Length at 2, Sequence at 4, Flags at 6 and Reserved at 7. Marshal.SizeOf therefore
    /// reports 8 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
          System.Runtime.InteropServices.LayoutKind.Sequential,
          Pack = 1)]
    struct PackedHeader
    {
        public System.Byte Type;
        public System.Byte Version;
        /// <summary>
        /// Length and Sequence are unsigned 16-bit fields, so each holds 0 to 65535. A value of
        /// 65536 cannot be stored without wrapping to 0 in unchecked code.
        /// </summary>
        public System.UInt16 Length;
        public System.UInt16 Sequence;
        public System.Byte Flags;
        public System.Byte Reserved;
    }

    /// <summary>
    /// Always is 0, so a default RefreshMode means Always rather than OnChanged.
    /// </summary>
    enum RefreshMode
    {
        Always = 0,
        OnChanged = 1,
    }

    /// <summary>
    /// The parameters are an IntPtr and an Int32, both blittable types, so the marshaler can pass
    /// this delegate to unmanaged code as a function pointer.
    /// </summary>
    delegate void WaitCallback(
    System.IntPtr lpParameter,
    System.Int32 TimerOrWaitFired);

    /// <summary>
    /// Default is 0 and is what an unassigned field holds. The other three are distinct values, not
    /// bits, so they are not meant to be combined.
    /// </summary>
    enum NullHandling
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3,
    }

    /// <summary>
    /// The in modifier makes the interface contravariant. An IOrderedSource&lt;object&gt; can be
    /// used where an IOrderedSource&lt;string&gt; is expected, and its comparer then receives
    /// strings as objects.
    /// </summary>
    interface IOrderedSource<
    in TItem>
    {
        System.Collections.Generic.IComparer<TItem>
          Comparer { get; }
    }

    /// <summary>
    /// The values are consecutive from 0 to 37. The lettered gates start at GATE_A = 12, so a
    /// gate's letter position is its value minus 12; for example, GATE_C is 14, which gives
    /// position 2.
    /// </summary>
    enum ParkingType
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
        SIMCONNECT_PARKING_GATE_Z = 37,
    }

    interface IStartStop
    {
        void Start();
        void Stop();
    }

    enum CacheMode
    {
        Store = 0,
        Fast = 1,
        Slow = 2,
    }

    /// <summary>
    /// The values rise from 0 to 2 in the order listed, and ColdAndDark is the default for an
    /// unassigned field.
    /// </summary>
    enum ApuState
    {
        ColdAndDark = 0,
        Ready = 1,
        ApuStarted = 2,
    }

    /// <summary>
    /// COMPLETED is 0, so a default TaskOutcome reads as COMPLETED unless FAILED is explicitly
    /// assigned.
    /// </summary>
    enum TaskOutcome
    {
        COMPLETED = 0,
        FAILED = 1,
    }

    interface IMeasurementSource
    {
        double GetInputCurrent();
        double GetOutputCurrent();
    }

    /// <summary>
    /// Any use of this delegate type raises a compiler obsolete warning that carries the
    /// attribute's message text.
    /// </summary>
    [System.Obsolete(
       "JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
    delegate void ValidationEventHandler(
    System.Object sender,
    _HRpQCHuX7OyBikWAEwjh9TrX3jL e);

    interface IResettable
    {
        void Reset();
    }

    /// <summary>
    /// All is 127, the sum 1 + 2 + 4 + 8 + 16 + 32 + 64. So (value &amp; All) == value holds only
    /// when no bits outside the seven named flags are set.
    /// </summary>
    [System.Flags]
    enum SimFlags
    {
        None = 0,
        Flag1 = 1,
        Flag2 = 2,
        Flag4 = 4,
        Flag8 = 8,
        Flag16 = 16,
        Flag32 = 32,
        Flag64 = 64,
        All = 127,
    }

    /// <summary>
    /// TAGGED is the only bit, so DEFAULT | TAGGED equals TAGGED and a value is tested with (mode
    /// &amp; TagMode.TAGGED) != 0.
    /// </summary>
    [System.Flags]
    enum TagMode
    {
        DEFAULT = 0,
        TAGGED = 1,
    }

    interface IXmlExporter
    {
        bool IsReady();
        object GetSource();
        System.Xml.Linq.XElement Export(
      System.String name,
      System.Xml.Linq.XElement parent);
    }

    /// <summary>
    /// The underlying type is UInt32 because the values exceed int.MaxValue. NULL is 4026531840, or
    /// 0xF0000000, and each following name is exactly one higher than the one before it.
    /// </summary>
    enum SimEventId : System.UInt32
    {
        NULL = 4026531840u,
        OPEN = 4026531841u,
        CLOSE = 4026531842u,
        TEST = 4026531843u,
        MapClientEventToSimEvent = 4026531844u,
        TransmitClientEvent = 4026531845u,
        SetSystemEventState = 4026531846u,
        AddClientEventToNotificationGroup = 4026531847u,
        RemoveClientEvent = 4026531848u,
        SetNotificationGroupPriority = 4026531849u,
        ClearNotificationGroup = 4026531850u,
        RequestNotificationGroup = 4026531851u,
        AddToDataDefinition = 4026531852u,
        ClearDataDefinition = 4026531853u,
        RequestDataOnSimObject = 4026531854u,
        RequestDataOnSimObjectType = 4026531855u,
        SetDataOnSimObject = 4026531856u,
        MapInputEventToClientEvent = 4026531857u,
        SetInputGroupPriority = 4026531858u,
        RemoveInputEvent = 4026531859u,
        ClearInputGroup = 4026531860u,
        SetInputGroupState = 4026531861u,
        RequestReservedKey = 4026531862u,
        SubscribeToSystemEvent = 4026531863u,
        UnsubscribeFromSystemEvent = 4026531864u,
        WeatherRequestInterpolatedObservation = 4026531865u,
        WeatherRequestObservationAtStation = 4026531866u,
        WeatherRequestObservationAtNearestStation = 4026531867u,
        WeatherCreateStation = 4026531868u,
        WeatherRemoveStation = 4026531869u,
        WeatherSetObservation = 4026531870u,
        WeatherSetModeServer = 4026531871u,
        WeatherSetModeTheme = 4026531872u,
        WeatherSetModeGlobal = 4026531873u,
        WeatherSetModeCustom = 4026531874u,
        WeatherSetDynamicUpdateRate = 4026531875u,
        WeatherRequestCloudState = 4026531876u,
        WeatherCreateThermal = 4026531877u,
        WeatherRemoveThermal = 4026531878u,
        AICreateParkedATCAircraft = 4026531879u,
        AICreateEnrouteATCAircraft = 4026531880u,
        AICreateNonATCAircraft = 4026531881u,
        AICreateSimulatedObject = 4026531882u,
        AIReleaseControl = 4026531883u,
        AIRemoveObject = 4026531884u,
        AISetAircraftFlightPlan = 4026531885u,
        ExecuteMissionAction = 4026531886u,
        CompleteCustomMissionAction = 4026531887u,
        CameraSetRelative6DOF = 4026531888u,
        MenuAddItem = 4026531889u,
        MenuDeleteItem = 4026531890u,
        MenuAddSubItem = 4026531891u,
        MenuDeleteSubItem = 4026531892u,
        RequestSystemState = 4026531893u,
        SetSystemState = 4026531894u,
        MapClientDataNameToID = 4026531895u,
        CreateClientData = 4026531896u,
        AddToClientDataDefinition = 4026531897u,
        ClearClientDataDefinition = 4026531898u,
        RequestClientData = 4026531899u,
        SetClientData = 4026531900u,
        FlightLoad = 4026531901u,
        FlightSave = 4026531902u,
        FlightPlanLoad = 4026531903u,
        Text = 4026531904u,
        SubscribeToFacilities = 4026531905u,
        UnsubscribeToFacilities = 4026531906u,
        RequestFacilitiesList = 4026531907u,
        ChangeVehicle = 4026531908u,
        SetCameraRenderSettings = 4026531909u,
        SendCameraCommand = 4026531910u,
        CreateObserver = 4026531911u,
        RequestObserverData = 4026531912u,
        MoveObserver = 4026531913u,
        RotateObserver = 4026531914u,
        SetObserverPosition = 4026531915u,
        SetObserverRotation = 4026531916u,
        SetObserverLookAt = 4026531917u,
        SetObserverFieldOfView = 4026531918u,
        SetObserverStepSize = 4026531919u,
        SetObserverFocalLength = 4026531920u,
        SetObserverFocusFixed = 4026531921u,
        SetObserverRegime = 4026531922u,
        SetObserverZoomLevels = 4026531923u,
        RequestGroundInfo = 4026531924u,
        RequestGroundInfoOnSimObject = 4026531925u,
        RegisterExternalSim = 4026531926u,
        UnregisterExternalSim = 4026531927u,
        RegisterExternalSecondarySim = 4026531928u,
        UnregisterExternalSecondarySim = 4026531929u,
        AttachExternalSecondarySimToSimObject = 4026531930u,
        DetachExternalSecondarySimFromSimObject = 4026531931u,
        AICreateObjectWithExternalSim = 4026531932u,
        ChangeVehicleWithExternalSim = 4026531933u,
        RequestSynchronousBlock = 4026531934u,
        SynchronousUnblock = 4026531935u,
        SetSynchronousTimeout = 4026531936u,
        SubscribeToSystemEventEx = 4026531937u,
        AttachObjectToSimObject = 4026531938u,
        AttachSimObjectToSimObject = 4026531939u,
        ReleaseSimObjectFromSimObject = 4026531940u,
        AISetGroundClamp = 4026531941u,
        SetCameraColorizationMode = 4026531942u,
        SetCameraSensorMode = 4026531943u,
        CreateEffect = 4026531944u,
        RemoveEffect = 4026531945u,
        AttachWeaponToObject = 4026531946u,
        ClearWeapons = 4026531947u,
        CreateCameraDefinition = 4026531948u,
        CreateCameraInstance = 4026531949u,
        DeleteCameraInstance = 4026531950u,
        SetCameraHorizontalFov = 4026531951u,
        SetCameraVerticalFov = 4026531952u,
        SetCameraFov = 4026531953u,
        CameraSetRelative6DofByName = 4026531954u,
        SetMainCameraSensorMode = 4026531955u,
        SetMainCameraHorizontalFov = 4026531956u,
        SetMainCameraVerticalFov = 4026531957u,
        SetMainCameraFov = 4026531958u,
        CameraZoomIn = 4026531959u,
        CameraZoomOut = 4026531960u,
        MainCameraZoomIn = 4026531961u,
        MainCameraZoomOut = 4026531962u,
        OpenView = 4026531963u,
        CloseView = 4026531964u,
        UndockView = 4026531965u,
        DockView = 4026531966u,
        SetCameraWindowPosition = 4026531967u,
        SetCameraWindowSize = 4026531968u,
        ChangeView = 4026531969u,
        AddPostProcess = 4026531970u,
        AddPostProcessMainCamera = 4026531971u,
        RemovePostProcess = 4026531972u,
        RemovePostProcessMainCamera = 4026531973u,
        CameraSmoothRelative6DOF = 4026531974u,
        CameraSmoothRelative6DofByName = 4026531975u,
        CameraPanToView = 4026531976u,
        MainCameraPanToView = 4026531977u,
        AICreateSimulatedObjectEx = 4026531978u,
        AIReleaseControlEx = 4026531979u,
        ReportWeaponDamage = 4026531980u,
        RequestVersion = 4026531981u,
        RequestSceneryComplexity = 4026531982u,
        RequestShadowFlags = 4026531983u,
        ObserverTrackEntityOn = 4026531984u,
        ObserverTrackEntityOff = 4026531985u,
        ObserverAttachToEntityOn = 4026531986u,
        ObserverAttachToEntityOff = 4026531987u,
        SetObserverLookAtEx = 4026531988u,
        RequestCameraFov = 4026531989u,
        RequestCameraRelative6DOF = 4026531990u,
        RequestCameraRelative6DofByName = 4026531991u,
        RequestCameraSensorMode = 4026531992u,
        RequestCameraWindowPosition = 4026531993u,
        RequestCameraWindowSize = 4026531994u,
        RequestMainCameraFov = 4026531995u,
        RequestMainCameraSensorMode = 4026531996u,
        RequestGoalDataByGUID = 4026531997u,
        RequestGoalDataByIndex = 4026531998u,
        ResolveGoal = 4026531999u,
        RequestGoalCount = 4026532000u,
        RequestMissionObjectiveCount = 4026532001u,
        RequestMissionObjectiveDataByGUID = 4026532002u,
        RequestMissionObjectiveDataByIndex = 4026532003u,
        RequestFlightSegmentCount = 4026532004u,
        RequestFlightSegmentDataByGUID = 4026532005u,
        RequestFlightSegmentDataByIndex = 4026532006u,
        RequestFlightSegmentRangeData = 4026532007u,
        RequestChildGoalDataByIndex = 4026532008u,
        GenerateFlightAnalysisDiagrams = 4026532009u,
        RequestLandingTriggerCount = 4026532010u,
        RequestLandingTriggerLandingInfoCount = 4026532011u,
        RequestLandingTriggerLandingInfoByIndex = 4026532012u,
        RequestSessionDuration = 4026532013u,
        RequestAttachPointData = 4026532014u,
        PlaybackRecording = 4026532015u,
        StartRecorder = 4026532016u,
        StopRecorderAndSaveRecording = 4026532017u,
        RequestRecordingInfo = 4026532018u,
        RequestBookmarkInfo = 4026532019u,
        ObserverTrackLocationOn = 4026532020u,
        ObserverTrackLocationOff = 4026532021u,
        SetObserverSceneryOrigin = 4026532022u,
        RequestTrafficSettings = 4026532023u,
        SetTrafficSettings = 4026532024u,
        RequestJoystickDeviceInfo = 4026532025u,
        RequestMobileSceneryInRadius = 4026532026u,
        RequestMobileSceneryDataByID = 4026532027u,
        CaptureImage = 4026532028u,
        BeginVideoStream = 4026532029u,
        EndVideoStream = 4026532030u,
        TransmitClientEvent64 = 4026532031u,
        MenuAddItem64 = 4026532032u,
        MenuAddSubItem64 = 4026532033u,
        /// <summary>
        /// LAST is one past MenuAddSubItem64, so every named identifier other than LAST satisfies
        /// NULL &lt;= id &lt; LAST.
        /// </summary>
        LAST = 4026532034u,
    }

    interface ILogFilter
    {
        bool Accept(log4net.Core.LoggingEvent loggingEvent);
    }

    interface IEntityNamer
    {
        string GetName(
      BeldaLor.GlobalEntityId entityId);
    }

    /// <summary>
    /// All three members key on the same Int16 id, whose range is -32768 to 32767, so that id links
    /// an enqueued action to later GetState and WaitFor calls. The options argument is a
    /// SchedulingOptions flag set and may combine both of its bits.
    /// </summary>
    interface IMessageQueue
    {
        TaskState GetState(
      System.Int16 id);
        void Enqueue(
      System.Action<System.Object> action,
      System.Object state,
      System.Int16 id,
      SchedulingOptions options);
        void WaitFor(
      System.Int16 id);
    }

    /// <summary>
    /// The out modifier makes the interface covariant, because TResult appears only as the WaitFor
    /// return type. An IMessageQueue&lt;string&gt; can therefore be used as an
    /// IMessageQueue&lt;object&gt;.
    /// </summary>
    interface IMessageQueue<
    out TResult>
    {
        TaskState GetState(System.Int16 id);
        void Enqueue(
      System.Action<System.Object> action,
      System.Object state,
      System.Int16 id,
      SchedulingOptions options);
        TResult WaitFor(
      System.Int16 id);
    }

    delegate void EventHandlerDelegate(
    System.Object sender,
    System.EventArgs e);

    /// <summary>
    /// The underlying type is UInt32 so that Bit31 = 2147483648 fits; a signed int cannot hold that
    /// value as a positive constant. Bits1And2 is 6, which is Bit1 | Bit2.
    /// </summary>
    [System.Flags]
    enum ConfigBits : System.UInt32
    {
        None = 0,
        Bit0 = 1,
        Bit1 = 2,
        Bit2 = 4,
        Bits1And2 = 6,
        Bit3 = 8,
        Bit4 = 16,
        Bit5 = 32,
        Bit6 = 64,
        Bit7 = 128,
        Bit8 = 256,
        Bit9 = 512,
        Bit10 = 1024,
        Bit11 = 2048,
        Bit12 = 4096,
        Bit13 = 8192,
        Bit14 = 16384,
        Bit15 = 32768,
        Bit16 = 65536,
        Bit17 = 131072,
        Bit18 = 262144,
        Bit19 = 524288,
        Bit20 = 1048576,
        Bit21 = 2097152,
        Bit22 = 4194304,
        Bit23 = 8388608,
        Bit24 = 16777216,
        Bit25 = 33554432,
        Bit26 = 67108864,
        Bit27 = 134217728,
        Bit28 = 268435456,
        Bit29 = 536870912,
        Bit30 = 1073741824,
        Bit31 = 2147483648u,
        /// <summary>
        /// GroupA is 36352, which is Bit15 + Bit11 + Bit10 + Bit9 (32768 + 2048 + 1024 + 512).
        /// </summary>
        GroupA = 36352,
        /// <summary>
        /// GroupB is 302182720, made of Bit28, Bit25, Bit17, Bit15, Bit14, Bit13, Bit12, Bit8 and
        /// Bit6. It contains every bit of GroupD and shares Bit15 with GroupA.
        /// </summary>
        GroupB = 302182720,
        /// <summary>
        /// GroupC is 641728512, which is Bit29 + Bit26 + Bit25 + Bit22. It overlaps GroupB and
        /// GroupD only in Bit25.
        /// </summary>
        GroupC = 641728512,
        /// <summary>
        /// GroupD is 33685760, which is Bit25 + Bit17 + Bit8 (33554432 + 131072 + 256). So (GroupB
        /// &amp; GroupD) == GroupD.
        /// </summary>
        GroupD = 33685760,
    }

    /// <summary>
    /// The three non-zero values are separate bits. For example, CHANGED | BLOCK is 5, and DEFAULT
    /// (0) means none are set.
    /// </summary>
    [System.Flags]
    enum ChangeFlags
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4,
    }
}
