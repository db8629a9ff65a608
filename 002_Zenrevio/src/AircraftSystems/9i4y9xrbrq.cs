/*
 * Declares the shared contracts, value types and constants that other parts of the
 * aircraft-systems code program against, and holds no logic of its own. The interfaces cover
 * ticking, building HTTP requests, reading ATC aircraft state, log4net-based logging and
 * filtering, map items, CDU pages and feeding flight data frames to a sink. The enums and structs
 * carry simulator-side values such as ATC parameters, object categories and request identifiers.
 * Several structs fix their memory layout with attributes, so field order, offsets and sizes
 * matter to whatever marshals them.
 */
namespace AircraftSystems
{
    /// <summary>
    /// A single parameterless, void entry point, so implementers get no input through it and report
    /// no result through it.
    /// </summary>
    public interface IExecutable
    {
        void Execute();
    }

    /// <summary>
    /// Supplies a tick count as a 64-bit value; nothing here fixes the epoch or the tick length.
    /// </summary>
    internal interface ITimestamp
    {
        long GetTicks();
    }

    /// <summary>
    /// Two families of members: the Send methods take a callback that receives an
    /// HttpRequestBuilder to configure and hand back a System.Net.HttpWebRequest, while the Build
    /// methods return the builder itself so the caller finishes it.
    /// </summary>
    internal interface IHttpRequestFactory
    {
        System.Net.HttpWebRequest SendRequest(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendGet(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendPost(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendPut(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendDelete(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendPatch(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendHead(System.Action<HttpRequestBuilder> p0);
        System.Net.HttpWebRequest SendOptions(System.Action<HttpRequestBuilder> p0);
        /// <summary>
        /// Same callback shape as the other Send methods plus one extra string argument.
        /// </summary>
        System.Net.HttpWebRequest SendWithBody(System.Action<HttpRequestBuilder> p0, string p1);
        System.Net.HttpWebRequest SendWithBodyText(System.Action<HttpRequestBuilder> p0, string p1);
        HttpRequestBuilder BuildRequest();
        HttpRequestBuilder BuildGetRequest();
        HttpRequestBuilder BuildPostRequest();
        HttpRequestBuilder BuildPutRequest();
        HttpRequestBuilder BuildDeleteRequest();
        HttpRequestBuilder BuildHeadRequest();
        HttpRequestBuilder BuildPatchRequest();
        HttpRequestBuilder BuildOptionsRequest();
        /// <summary>
        /// Unlike the other Build methods, this one and BuildFormRequest take a string argument
        /// when the builder is created.
        /// </summary>
        HttpRequestBuilder BuildUrlRequest(string p0);
        HttpRequestBuilder BuildFormRequest(string p0);
    }

    /// <summary>
    /// Lets a caller check IsActive before taking a snapshot; nothing here ties the two calls
    /// together or makes them atomic.
    /// </summary>
    public interface IAtcAircraftState
    {
        bool IsActive();
        AtcStateSnapshot GetSnapshot();
    }

    /// <summary>
    /// Decides per log4net LoggingEvent whether it passes, returning true to accept.
    /// </summary>
    internal interface ILogEventFilter
    {
        bool Accepts(log4net.Core.LoggingEvent p0);
    }

    /// <summary>
    /// Yields XML elements as a lazy IEnumerable, so a caller that walks it twice may run the
    /// producing code twice.
    /// </summary>
    public interface IElementSource
    {
        System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> GetElements();
    }

    /// <summary>
    /// Extends ILogSink with five levels (Debug, Info, Warn, Error, Fatal), each having the same
    /// seven overloads, so adding a level means adding all seven.
    /// </summary>
    internal interface ILogger : ILogSink
    {
        void Debug(object p0);
        void Debug(object p0, System.Exception p1);
        /// <summary>
        /// The params overload takes any number of format arguments; the one-, two- and
        /// three-object overloads below let callers pass a few arguments without allocating an
        /// array.
        /// </summary>
        void DebugFormat(string p0, params object[] p1);
        void DebugFormat(string p0, object p1);
        void DebugFormat(string p0, object p1, object p2);
        void DebugFormat(string p0, object p1, object p2, object p3);
        /// <summary>
        /// Puts the IFormatProvider first, so culture-specific formatting of the arguments goes
        /// through this overload.
        /// </summary>
        void DebugFormat(System.IFormatProvider p0, string p1, params object[] p2);
        void Info(object p0);
        void Info(object p0, System.Exception p1);
        void InfoFormat(string p0, params object[] p1);
        void InfoFormat(string p0, object p1);
        void InfoFormat(string p0, object p1, object p2);
        void InfoFormat(string p0, object p1, object p2, object p3);
        void InfoFormat(System.IFormatProvider p0, string p1, params object[] p2);
        void Warn(object p0);
        void Warn(object p0, System.Exception p1);
        void WarnFormat(string p0, params object[] p1);
        void WarnFormat(string p0, object p1);
        void WarnFormat(string p0, object p1, object p2);
        void WarnFormat(string p0, object p1, object p2, object p3);
        void WarnFormat(System.IFormatProvider p0, string p1, params object[] p2);
        void Error(object p0);
        void Error(object p0, System.Exception p1);
        void ErrorFormat(string p0, params object[] p1);
        void ErrorFormat(string p0, object p1);
        void ErrorFormat(string p0, object p1, object p2);
        void ErrorFormat(string p0, object p1, object p2, object p3);
        void ErrorFormat(System.IFormatProvider p0, string p1, params object[] p2);
        void Fatal(object p0);
        void Fatal(object p0, System.Exception p1);
        void FatalFormat(string p0, params object[] p1);
        void FatalFormat(string p0, object p1);
        void FatalFormat(string p0, object p1, object p2);
        void FatalFormat(string p0, object p1, object p2, object p3);
        void FatalFormat(System.IFormatProvider p0, string p1, params object[] p2);
    }

    /// <summary>
    /// Exposes position and type as methods rather than properties, so implementers may compute
    /// them on each call.
    /// </summary>
    public interface IMapItem
    {
        double Latitude();
        double Longitude();
        BeldaLor.MapItem.MapItemType ItemType();
        string Label();
    }

    public interface IEntityNamer
    {
        string GetName(BeldaLor.GlobalEntityId p0);
    }

    /// <summary>
    /// All three members are get-only, so the contract gives callers no way to change aircraft info
    /// through it.
    /// </summary>
    public interface IAircraftInfo
    {
        string Title
        {
            get;
        }

        bool IsEnabled
        {
            get;
        }

        string Registration
        {
            get;
        }
    }

    /// <summary>
    /// Returns an array of pages; the lower-case method name is part of the contract and
    /// implementers must match it exactly.
    /// </summary>
    public interface ICduPageProvider
    {
        CduPage[] getCDUPage();
    }

    /// <summary>
    /// Takes frames either as a frame with its context (Update) or as a single record
    /// (UpdateRecord), alongside lifecycle calls to start, reset, pause and query the running
    /// state.
    /// </summary>
    internal interface IFlightDataSink
    {
        void Update(FlightDataFrame p0, FlightDataContext p1);
        void UpdateRecord(FlightDataRecord p0);
        void Reset();
        void Start();
        bool IsRunning();
        void SetPaused(bool p0);
        /// <summary>
        /// Returns a nullable bool, so an implementation has a third outcome, null, besides true
        /// and false.
        /// </summary>
        System.Nullable<bool> TryToggle(bool p0);
    }

    /// <summary>
    /// Starts at None, so default(AudioOutput) is None.
    /// </summary>
    public enum AudioOutput
    {
        None,
        Headset,
        Speaker,
        VHF1,
        VHF2
    }

    /// <summary>
    /// Every value is a distinct power of two, so flags combine with bitwise OR; IFR | LEFTTURN
    /// gives 1 + 8 = 9. The enum lacks [Flags], so a combined value such as 9 formats with ToString
    /// as the bare number.
    /// </summary>
    internal enum AtcChangeFlags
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
        ARRIVALDESCENT = 512
    }

    /// <summary>
    /// Pack = 1 with sequential layout puts Value directly after Type with no padding bytes between
    /// them.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParameter
    {
        public AtcParamType Type;

        /// <summary>
        /// ByValTStr marshals the string as an inline character buffer of SizeConst characters
        /// inside the struct, not as a pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1)]
        [FixedLengthString]
        public string Value;
    }

    /// <summary>
    /// Same signature as System.EventHandler but a separate delegate type, so an EventHandler
    /// instance cannot be assigned to it without wrapping.
    /// </summary>
    internal delegate void SimEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Maps any object to a sequence of key/value pairs, both typed as object.
    /// </summary>
    internal delegate System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, object>> PropertyEnumerator(object o);

    /// <summary>
    /// Every field sits at offset 0, so all of them overlay the same bytes and the struct is as
    /// large as its largest member. Writing one field and reading another reinterprets the bits;
    /// after SingleValue = 1.0f, Int32Value reads 1065353216, the IEEE 754 pattern of 1.0.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 8)]
    internal struct ValueUnion
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public uint UnsignedValue;

        /// <summary>
        /// Int32Value and Int32Bits share both offset and type, so they are two names for the same
        /// four bytes.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public int Int32Value;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public int Int32Bits;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public float SingleValue;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public double DoubleValue;

        /// <summary>
        /// The struct-typed members below also start at offset 0, so writing any of them overwrites
        /// the scalar fields above as well.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public PositionData PositionValue;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public AxisStateBlock VectorField;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public VectorValue ColorField;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public TextValue TextField;

        [System.Runtime.InteropServices.FieldOffset(0)]
        public DriveDataBlock ReferenceField;
    }

    /// <summary>
    /// Members without an explicit value count up from 0, so QMID is 18; the explicit 19 and 21
    /// match what implicit numbering would give, but a member inserted above them would produce a
    /// duplicate value.
    /// </summary>
    internal enum AtcParamType
    {
        SIMCONNECT_ATC_PARAMTYPE_MSGID,
        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS,
        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT,
        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN,
        SIMCONNECT_ATC_PARAMTYPE_POSITION,
        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ,
        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE,
        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE,
        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX,
        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA,
        SIMCONNECT_ATC_PARAMTYPE_HEADING,
        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE,
        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED,
        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS,
        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN,
        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID,
        SIMCONNECT_ATC_PARAMTYPE_INITREASON,
        SIMCONNECT_ATC_PARAMTYPE_QMID,
        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME = 19,
        SIMCONNECT_ATC_PARAMTYPE_SIMTIME,
        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID = 21,
        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX,
        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH,
        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER,
        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER,
        /// <summary>
        /// Stands apart from the sequence at 32768, far above MSGRECEIVER, which implicit numbering
        /// makes 25.
        /// </summary>
        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = 32768
    }

    /// <summary>
    /// Default numbering gives RADIANS 0, DEGREES 1 and METERS 2.
    /// </summary>
    internal enum AngleUnit
    {
        RADIANS,
        DEGREES,
        METERS
    }

    /// <summary>
    /// No layout attribute, so as a C# struct it defaults to sequential layout in declaration
    /// order.
    /// </summary>
    internal struct AtcMenuItem
    {
        public string Title;

        public string Description;

        public byte Category;

        public byte Index;

        public int Identifier;
    }

    /// <summary>
    /// Marked [Flags], so combined values format as a comma-separated list of names.
    /// </summary>
    [System.Flags]
    internal enum ObjectFlags
    {
        None = 0,
        Bit0 = 1,
        Bit1 = 2,
        Bit2 = 4,
        Bit3 = 8,
        Bit4 = 16,
        Bit5 = 32,
        Bit6 = 64,
        /// <summary>
        /// Equals the OR of Bit0 through Bit6 (1 + 2 + ... + 64 = 127); a new higher bit would fall
        /// outside All unless All were raised too.
        /// </summary>
        All = 127
    }

    /// <summary>
    /// Failed is 0, so an uninitialised ResultCode reads as Failed.
    /// </summary>
    internal enum ResultCode
    {
        Failed,
        Succeeded
    }

    public enum TimeReference
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }

    /// <summary>
    /// Ordinals follow declaration order, FSX_SP2 being 0 and FSW 16; inserting a member shifts
    /// every later value, which changes any stored or compared number.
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
        FSW
    }

    /// <summary>
    /// Pairs a count with a ProfileData payload; nothing here links the count to the payload's
    /// contents.
    /// </summary>
    internal struct AtcDataItem
    {
        public int Count;

        public ProfileData Payload;
    }

    /// <summary>
    /// Explicit layout fixes the total size at 8 bytes whatever the field types would otherwise
    /// give.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
    [System.Serializable]
    public struct EntityHandle
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public CommandHeader head;

        /// <summary>
        /// The short at offset 6 fills bytes 6 and 7, the last two of the 8-byte struct.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(6)]
        public short ID;
    }

    /// <summary>
    /// ALL and ALL_CRAFT both equal 1, so they compare equal and ToString on the value 1 can return
    /// either name.
    /// </summary>
    internal enum ObjectCategory
    {
        USER = 0,
        ALL = 1,
        ALL_CRAFT = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        MISSION = 6,
        MOBILE_SCENERY = 7
    }

    /// <summary>
    /// COMPLETED is 0, so default(CompletionStatus) is COMPLETED rather than FAILED.
    /// </summary>
    internal enum CompletionStatus
    {
        COMPLETED,
        FAILED
    }

    /// <summary>
    /// Backed by uint because every value is above int.MaxValue (2147483647). The values run
    /// consecutively upward from NULL at 4026531840 (0xF0000000), so subtracting that base gives
    /// each request's position: TransmitClientEvent at 4026531845 is 5.
    /// </summary>
    internal enum SimConnectRequest2 : uint
    {
        NULL = 4026531840U,
        OPEN = 4026531841U,
        CLOSE = 4026531842U,
        TEST = 4026531843U,
        MapClientEventToSimEvent = 4026531844U,
        TransmitClientEvent = 4026531845U,
        SetSystemEventState = 4026531846U,
        AddClientEventToNotificationGroup = 4026531847U,
        RemoveClientEvent = 4026531848U,
        SetNotificationGroupPriority = 4026531849U,
        ClearNotificationGroup = 4026531850U,
        RequestNotificationGroup = 4026531851U,
        AddToDataDefinition = 4026531852U,
        ClearDataDefinition = 4026531853U,
        RequestDataOnSimObject = 4026531854U,
        RequestDataOnSimObjectType = 4026531855U,
        SetDataOnSimObject = 4026531856U,
        MapInputEventToClientEvent = 4026531857U,
        SetInputGroupPriority = 4026531858U,
        RemoveInputEvent = 4026531859U,
        ClearInputGroup = 4026531860U,
        SetInputGroupState = 4026531861U,
        RequestReservedKey = 4026531862U,
        SubscribeToSystemEvent = 4026531863U,
        UnsubscribeFromSystemEvent = 4026531864U,
        WeatherRequestInterpolatedObservation = 4026531865U,
        WeatherRequestObservationAtStation = 4026531866U,
        WeatherRequestObservationAtNearestStation = 4026531867U,
        WeatherCreateStation = 4026531868U,
        WeatherRemoveStation = 4026531869U,
        WeatherSetObservation = 4026531870U,
        WeatherSetModeServer = 4026531871U,
        WeatherSetModeTheme = 4026531872U,
        WeatherSetModeGlobal = 4026531873U,
        WeatherSetModeCustom = 4026531874U,
        WeatherSetDynamicUpdateRate = 4026531875U,
        WeatherRequestCloudState = 4026531876U,
        WeatherCreateThermal = 4026531877U,
        WeatherRemoveThermal = 4026531878U,
        AICreateParkedATCAircraft = 4026531879U,
        AICreateEnrouteATCAircraft = 4026531880U,
        AICreateNonATCAircraft = 4026531881U,
        AICreateSimulatedObject = 4026531882U,
        AIReleaseControl = 4026531883U,
        AIRemoveObject = 4026531884U,
        AISetAircraftFlightPlan = 4026531885U,
        ExecuteMissionAction = 4026531886U,
        CompleteCustomMissionAction = 4026531887U,
        CameraSetRelative6DOF = 4026531888U,
        MenuAddItem = 4026531889U,
        MenuDeleteItem = 4026531890U,
        MenuAddSubItem = 4026531891U,
        MenuDeleteSubItem = 4026531892U,
        RequestSystemState = 4026531893U,
        SetSystemState = 4026531894U,
        MapClientDataNameToID = 4026531895U,
        CreateClientData = 4026531896U,
        AddToClientDataDefinition = 4026531897U,
        ClearClientDataDefinition = 4026531898U,
        RequestClientData = 4026531899U,
        SetClientData = 4026531900U,
        FlightLoad = 4026531901U,
        FlightSave = 4026531902U,
        FlightPlanLoad = 4026531903U,
        Text = 4026531904U,
        SubscribeToFacilities = 4026531905U,
        UnsubscribeToFacilities = 4026531906U,
        RequestFacilitiesList = 4026531907U,
        ChangeVehicle = 4026531908U,
        SetCameraRenderSettings = 4026531909U,
        SendCameraCommand = 4026531910U,
        CreateObserver = 4026531911U,
        RequestObserverData = 4026531912U,
        MoveObserver = 4026531913U,
        RotateObserver = 4026531914U,
        SetObserverPosition = 4026531915U,
        SetObserverRotation = 4026531916U,
        SetObserverLookAt = 4026531917U,
        SetObserverFieldOfView = 4026531918U,
        SetObserverStepSize = 4026531919U,
        SetObserverFocalLength = 4026531920U,
        SetObserverFocusFixed = 4026531921U,
        SetObserverRegime = 4026531922U,
        SetObserverZoomLevels = 4026531923U,
        RequestGroundInfo = 4026531924U,
        RequestGroundInfoOnSimObject = 4026531925U,
        RegisterExternalSim = 4026531926U,
        UnregisterExternalSim = 4026531927U,
        RegisterExternalSecondarySim = 4026531928U,
        UnregisterExternalSecondarySim = 4026531929U,
        AttachExternalSecondarySimToSimObject = 4026531930U,
        DetachExternalSecondarySimFromSimObject = 4026531931U,
        AICreateObjectWithExternalSim = 4026531932U,
        ChangeVehicleWithExternalSim = 4026531933U,
        RequestSynchronousBlock = 4026531934U,
        SynchronousUnblock = 4026531935U,
        SetSynchronousTimeout = 4026531936U,
        SubscribeToSystemEventEx = 4026531937U,
        AttachObjectToSimObject = 4026531938U,
        AttachSimObjectToSimObject = 4026531939U,
        ReleaseSimObjectFromSimObject = 4026531940U,
        AISetGroundClamp = 4026531941U,
        SetCameraColorizationMode = 4026531942U,
        SetCameraSensorMode = 4026531943U,
        CreateEffect = 4026531944U,
        RemoveEffect = 4026531945U,
        AttachWeaponToObject = 4026531946U,
        ClearWeapons = 4026531947U,
        CreateCameraDefinition = 4026531948U,
        CreateCameraInstance = 4026531949U,
        DeleteCameraInstance = 4026531950U,
        SetCameraHorizontalFov = 4026531951U,
        SetCameraVerticalFov = 4026531952U,
        SetCameraFov = 4026531953U,
        CameraSetRelative6DofByName = 4026531954U,
        SetMainCameraSensorMode = 4026531955U,
        SetMainCameraHorizontalFov = 4026531956U,
        SetMainCameraVerticalFov = 4026531957U,
        SetMainCameraFov = 4026531958U,
        CameraZoomIn = 4026531959U,
        CameraZoomOut = 4026531960U,
        MainCameraZoomIn = 4026531961U,
        MainCameraZoomOut = 4026531962U,
        OpenView = 4026531963U,
        CloseView = 4026531964U,
        UndockView = 4026531965U,
        DockView = 4026531966U,
        SetCameraWindowPosition = 4026531967U,
        SetCameraWindowSize = 4026531968U,
        ChangeView = 4026531969U,
        AddPostProcess = 4026531970U,
        AddPostProcessMainCamera = 4026531971U,
        RemovePostProcess = 4026531972U,
        RemovePostProcessMainCamera = 4026531973U,
        CameraSmoothRelative6DOF = 4026531974U,
        CameraSmoothRelative6DofByName = 4026531975U,
        CameraPanToView = 4026531976U,
        MainCameraPanToView = 4026531977U,
        AICreateSimulatedObjectEx = 4026531978U,
        AIReleaseControlEx = 4026531979U,
        ReportWeaponDamage = 4026531980U,
        RequestVersion = 4026531981U,
        RequestSceneryComplexity = 4026531982U,
        RequestShadowFlags = 4026531983U,
        ObserverTrackEntityOn = 4026531984U,
        ObserverTrackEntityOff = 4026531985U,
        ObserverAttachToEntityOn = 4026531986U,
        ObserverAttachToEntityOff = 4026531987U,
        SetObserverLookAtEx = 4026531988U,
        RequestCameraFov = 4026531989U,
        RequestCameraRelative6DOF = 4026531990U,
        RequestCameraRelative6DofByName = 4026531991U,
        RequestCameraSensorMode = 4026531992U,
        RequestCameraWindowPosition = 4026531993U,
        RequestCameraWindowSize = 4026531994U,
        RequestMainCameraFov = 4026531995U,
        RequestMainCameraSensorMode = 4026531996U,
        RequestGoalDataByGUID = 4026531997U,
        RequestGoalDataByIndex = 4026531998U,
        ResolveGoal = 4026531999U,
        RequestGoalCount = 4026532000U,
        RequestMissionObjectiveCount = 4026532001U,
        RequestMissionObjectiveDataByGUID = 4026532002U,
        RequestMissionObjectiveDataByIndex = 4026532003U,
        RequestFlightSegmentCount = 4026532004U,
        RequestFlightSegmentDataByGUID = 4026532005U,
        RequestFlightSegmentDataByIndex = 4026532006U,
        RequestFlightSegmentRangeData = 4026532007U,
        RequestChildGoalDataByIndex = 4026532008U,
        GenerateFlightAnalysisDiagrams = 4026532009U,
        RequestLandingTriggerCount = 4026532010U,
        RequestLandingTriggerLandingInfoCount = 4026532011U,
        RequestLandingTriggerLandingInfoByIndex = 4026532012U,
        RequestSessionDuration = 4026532013U,
        RequestAttachPointData = 4026532014U,
        PlaybackRecording = 4026532015U,
        StartRecorder = 4026532016U,
        StopRecorderAndSaveRecording = 4026532017U,
        RequestRecordingInfo = 4026532018U,
        RequestBookmarkInfo = 4026532019U,
        ObserverTrackLocationOn = 4026532020U,
        ObserverTrackLocationOff = 4026532021U,
        SetObserverSceneryOrigin = 4026532022U,
        RequestTrafficSettings = 4026532023U,
        SetTrafficSettings = 4026532024U,
        RequestJoystickDeviceInfo = 4026532025U,
        RequestMobileSceneryInRadius = 4026532026U,
        RequestMobileSceneryDataByID = 4026532027U,
        CaptureImage = 4026532028U,
        BeginVideoStream = 4026532029U,
        EndVideoStream = 4026532030U,
        TransmitClientEvent64 = 4026532031U,
        MenuAddItem64 = 4026532032U,
        MenuAddSubItem64 = 4026532033U,
        /// <summary>
        /// Sits one above the final request, MenuAddSubItem64 at offset 193, giving offset 194 from
        /// NULL.
        /// </summary>
        LAST = 4026532034U
    }


    /// <summary>
    /// Seven places a parameter can go: cookie, get-or-post data, URL segment, HTTP header, request
    /// body, and the query string, the last either encoded or not.
    /// </summary>
    internal enum ParameterSource
    {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString,
        QueryStringWithoutEncode
    }
}
