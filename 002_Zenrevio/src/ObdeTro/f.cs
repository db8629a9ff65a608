using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ObdeTro
{
    /// <summary>
    /// Values have no explicit numbers and cross the service as ints in pushValue, so both ends
    /// must share this exact order. Insert new members only at the end.
    /// </summary>
    public enum RemoteControlEnum
    {
        G_TQ_ATLeftPower,
        G_TQ_ATRightPower,
        G_TQ_TRIMUP,
        G_TQ_TRIMDOWN,
        S_TQ_TOGA,
        S_TQ_AT_DISENGAGE,
        S_TQ_CUTOFF1,
        S_TQ_CUTOFF2,
        S_TQ_HORNCUTOUT,
        S_MCP_N1,
        S_MCP_SPEED,
        S_MCP_AT,
        S_MCP_VNAV,
        S_MCP_LVLCHANGE,
        S_MCP_HDG_SEL,
        S_MCP_LNAV,
        S_MCP_VORLOC,
        S_MCP_APP,
        S_MCP_ALTHOLD,
        S_MCP_VS,
        S_MCP_CMDA,
        S_MCP_CMDB,
        S_MCP_CWSA,
        S_MCP_CWSB,
        S_MCP_AP_DISENGAGE,
        S_MCP_FD1,
        S_MCP_FD2,
        S_MCP_CO,
        S_MCP_BANK_LIMIT,
        S_MCP_SI,
        S_MCP_AI,
        V_MCP_SPEED,
        V_MCP_HEADING,
        V_MCP_ALT,
        V_MCP_VS,
        /// <summary>
        /// The name V_MSP_CRS1 breaks the MCP pattern of its neighbours. Renaming it changes the
        /// member name that DataContract serialization uses.
        /// </summary>
        V_MSP_CRS1,
        V_MCP_CRS2,
        S_EFIS1_WXR,
        S_EFIS1_STA,
        S_EFIS1_WPT,
        S_EFIS1_ARPT,
        S_EFIS1_DATA,
        S_EFIS1_POS,
        S_EFIS1_TERR,
        S_EFIS1_TFC,
        S_EFIS1_CTR,
        S_EFIS1_FPV,
        S_EFIS1_METERS,
        S_EFIS1_SEL1,
        S_EFIS1_SEL2,
        S_EFIS1_MODE,
        S_EFIS1_RANGE,
        S_EFIS1_BAROMODE,
        S_EFIS1_MINSMODE,
        S_EFIS1_BAROSTD,
        S_EFIS1_MINSRESET,
        E_EFIS1_MINIMUMS,
        E_EFIS1_BARO,
        S_EFIS2_WXR,
        S_EFIS2_STA,
        S_EFIS2_WPT,
        S_EFIS2_ARPT,
        S_EFIS2_DATA,
        S_EFIS2_POS,
        S_EFIS2_TERR,
        S_EFIS2_TFC,
        S_EFIS2_CTR,
        S_EFIS2_FPV,
        S_EFIS2_METERS,
        S_EFIS2_SEL1,
        S_EFIS2_SEL2,
        S_EFIS2_MODE,
        S_EFIS2_RANGE,
        S_EFIS2_BAROMODE,
        S_EFIS2_MINSMODE,
        S_EFIS2_BAROSTD,
        S_EFIS2_MINSRESET,
        E_EFIS2_MINIMUMS,
        E_EFIS2_BARO,
        I_MCP_AT,
        I_MCP_N1,
        I_MCP_SPEED,
        I_MCP_LEVEL_CHANGE,
        I_MCP_HDG_SEL,
        I_MCP_LNAV,
        I_MCP_VORLOC,
        I_MCP_APP,
        I_MCP_ALT_HOLD,
        I_MCP_VS,
        I_MCP_CMDA,
        I_MCP_CMDB,
        I_MCP_CWSA,
        I_MCP_CWSB,
        I_MCP_FCCA,
        I_MCP_FCCB,
        I_MCP_VNAV,
        G_MCP_PITCH_CMD,
        G_MCP_PITCH_CWS,
        G_MCP_ROLL_CMD,
        G_MCP_ROLL_CWS,
        S_YOKE_AP_DISCONNECT,
        S_TQ_STAB_CUTOUT_MAIN,
        S_TQ_STAB_CUTOUT_AUTOPILOT,
        S_PEDESTAL_STAB_TRIM_OVERRIDE,
        E_MCP_SPEED_ENCODER,
        E_MCP_VS_ENCODER,
        N_THROTTLE_LEFT,
        N_THROTTLE_RIGHT,
    }

    /// <summary>
    /// Sent as an array through IMCP.setFlightModes. Members have implicit ordinals, so a reorder
    /// shifts the meaning of every value after the change.
    /// </summary>
    public enum NavModeEnum
    {
        NONE,
        TOGA,
        MCP_SPEED,
        FMS_SPEED,
        N1,
        ARM,
        RETARD,
        THROTTLE_HOLD,
        GLIDESLOPE,
        FLARE,
        VORLOC,
        VERTICAL_SPEED,
        HEADING,
        ALTACQ,
        ALTHOLD,
        LNAV,
        VNAV,
        VNAV_SPEED,
        VNAV_PATH,
        VNAV_ALT,
        GARed,
        GA,
        ActiveButEmpty,
        GLIDEPATH,
        FAC,
        BACKCOURSE,
    }

    public enum MapDataEnum
    {
        Airports,
        HighNavaids,
        Navaids,
        Fixes,
    }

    /// <summary>
    /// Callback contract for ICDUGlobal. Every operation is one-way, so the service never waits on
    /// a CDU client and gets no faults back from it.
    /// </summary>
    internal interface ICDUClient
    {
        [OperationContract(IsOneWay=true)]
        void keyChanged(string key);
        [OperationContract(IsOneWay=true)]
        void execOn(bool value);
        [OperationContract(IsOneWay=true)]
        void newWebCDU(int id);
        [OperationContract(IsOneWay=true)]
        void removeWebCDU(int id);
        [OperationContract(IsOneWay=true)]
        void sendKey(int id, CDUKey key);
        [OperationContract(IsOneWay=true)]
        void setMessage(string message);
        [OperationContract(IsOneWay=true)]
        void setPower(bool captain, bool fo);
        [OperationContract(IsOneWay=true)]
        void pushAcarsDocument(string document);
        [OperationContract(IsOneWay=true)]
        void vnavShift(FlightPhaseEnum oldMode, FlightPhaseEnum newMode);
        [OperationContract(IsOneWay=true)]
        void shutdown();
        [OperationContract(IsOneWay=true)]
        void pushValue(GlobalEntityEnum entity, int value);
        [OperationContract(IsOneWay=true)]
        void setIndicators(int cdu, bool[] indicators);
        [OperationContract(IsOneWay=true)]
        void setFMCAvailability(int cdu, bool available);
    }

    /// <summary>
    /// SessionMode.Required means a session-capable binding is needed, and callbacks reach only
    /// clients that stay connected in their session.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(ICDUClient))]
    internal interface ICDUGlobal
    {
        [OperationContract]
        string[] getValue(string[] key);
        [OperationContract]
        string[] getValueWithContext(string context, string[] key);
        [OperationContract]
        string push(string id, string index, string value);
        /// <summary>
        /// The result and commercialFeatures come back through an out parameter on a request-reply
        /// call, so the caller blocks until the service answers.
        /// </summary>
        [OperationContract]
        bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures);
        [OperationContract]
        byte guard();
        [OperationContract]
        void getRouteStatus(int route, out bool active, out bool mod, out bool canActivate, out string spPrefill);
        [OperationContract]
        PreflightComplete getPreflightStatus();
        /// <summary>
        /// One-way: the caller gets no result or fault. Route status must be read back afterwards,
        /// for example through getRouteStatus.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void exec();
        [OperationContract]
        TermData getDepartures(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);
        [OperationContract]
        TermData getArrivals(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending);
        [OperationContract]
        displayOption[] getRouteEntries();
        [OperationContract]
        displayOption[] getLegs(bool rteData);
        [OperationContract]
        displayOption[] getProgress();
        [OperationContract(IsOneWay=true)]
        void scratchpadChanged(int cdu, string content);
        [OperationContract(IsOneWay=true)]
        void screenChanged(int cdu, string[] content);
        [OperationContract(IsOneWay=true)]
        void deleteMessage();
        [OperationContract]
        string prepareUplinkData(string pageId);
        [OperationContract]
        void prepareAcarsVariables(string[] variables, bool overwrite);
        [OperationContract]
        string[] getUplinks(int page, out int pages, out bool unviewedMessage);
        [OperationContract]
        bool waypointIsTempo(string name);
        [OperationContract]
        bool hasSummary();
        [OperationContract]
        string[] getSummary();
        [OperationContract]
        void getNavStatus(out displayOption[] left, out displayOption[] right);
        [OperationContract]
        displayOption[] getMessages();
        [OperationContract]
        displayOption[] getFailures();
        [OperationContract]
        displayOption[] getAlternates(bool nearestAirports);
        [OperationContract(IsOneWay=true)]
        void generateNearestAirports();
        [OperationContract]
        BitePages pushBite(string id);
        [OperationContract(IsOneWay=true)]
        void reportActiveSubsystems(string[] systems);
        [OperationContract(IsOneWay=true)]
        void reportCallLight(bool captain, bool status);
    }

    /// <summary>
    /// A DataContract struct crosses the wire by value. The DataMember names, including the
    /// capitalised Proceduretransitions, form part of the serialized contract.
    /// </summary>
    [DataContract]
    internal struct TermData
    {
        [DataMember]
        public displayOption[] procedures;
        [DataMember]
        public displayOption[] Proceduretransitions;
        [DataMember]
        public displayOption[] ApproachTransitions;
        [DataMember]
        public displayOption[] runways;
        [DataMember]
        public bool showRunwayExt;
        [DataMember]
        public bool showGlideslopeOption;
    }

    /// <summary>
    /// Callback contract for IMCP; every call is one-way. Nullable parameters such as v2 and the
    /// yoke and rudder inputs can arrive as null, so handlers must accept a missing value.
    /// </summary>
    internal interface IMCPCallback
    {
        [OperationContract(IsOneWay=true)]
        void setDefaultBaro(bool inch);
        [OperationContract(IsOneWay=true)]
        void setMCPLimits(float[] maxN1, float[] speedLimits, int? v2, double throttleLimit);
        [OperationContract(IsOneWay=true)]
        void setGASpeed(int speed);
        [OperationContract(IsOneWay=true)]
        void setMapShift(double bearing, double distance);
        [OperationContract(IsOneWay=true)]
        void updateLNAVLeg(LNAVLeg[] leg, bool LNAVGroundActivationOK);
        [OperationContract(IsOneWay=true)]
        void setBacklight(bool status, bool lightTest, bool mcpPower);
        [OperationContract(IsOneWay=true)]
        void mipPassThrough(string[] lines);
        [OperationContract(IsOneWay=true)]
        void pushVNAVOP(VNAVOP VNAVOp);
        [OperationContract(IsOneWay=true)]
        void pushEFISLink(int mode);
        [OperationContract(IsOneWay=true)]
        void setCMDAvailable(bool cmdA, bool cmdB);
        [OperationContract(IsOneWay=true)]
        void setFDAvailable(bool fd1, bool fd2);
        [OperationContract(IsOneWay=true)]
        void setATAvailable(bool available);
        [OperationContract(IsOneWay=true)]
        void apDisconnect();
        [OperationContract(IsOneWay=true)]
        void enterClimbPhase();
        [OperationContract(IsOneWay=true)]
        void disengageLNAV();
        [OperationContract(IsOneWay=true)]
        void disengageVNAV();
        [OperationContract(IsOneWay=true)]
        void shutdown();
        [OperationContract(IsOneWay=true)]
        void setAileronTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setAileronTrimValue(double value);
        [OperationContract(IsOneWay=true)]
        void setElevatorTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setRudderTrim(int direction);
        [OperationContract(IsOneWay=true)]
        void setRudderTrimValue(double value);
        [OperationContract(IsOneWay=true)]
        void pushConfig(Dictionary<CockpitSetupItemsEnum, int> config);
        [OperationContract(IsOneWay=true)]
        void pushIAN(IANData data);
        [OperationContract(IsOneWay=true)]
        void setControlLoadingPower(bool power);
        [OperationContract(IsOneWay=true)]
        void controlLoadingReset();
        [OperationContract(IsOneWay=true)]
        void triggerRTO();
        [OperationContract(IsOneWay=true)]
        void sendYokeInput(double? pitch, double? roll);
        [OperationContract(IsOneWay=true)]
        void sendRudderInput(double? yaw);
        [OperationContract(IsOneWay=true)]
        void sendTQFlags(bool[] flags);
        [OperationContract(IsOneWay=true)]
        void disableTQ(bool disable);
    }

    /// <summary>
    /// Not every call here is one-way: subscribe, LNAVLegComplete, requestLNAV,
    /// controlLoadingAvailable and getILSData wait for a reply, so they block the panel until the
    /// service answers.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IMCPCallback))]
    internal interface IMCP
    {
        [OperationContract(IsOneWay=true)]
        void setFD(double pitch, double bank);
        [OperationContract(IsOneWay=true)]
        void setFlightModes(NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource);
        [OperationContract(IsOneWay=true)]
        void setEfis(EFIS[] efis);
        [OperationContract(IsOneWay=true)]
        void pushMinReset(int efis);
        [OperationContract(IsOneWay=true)]
        void setFlap(int flap);
        [OperationContract(IsOneWay=true)]
        void setParkingBrake(bool state);
        [OperationContract(IsOneWay=true)]
        void setSpoiler(float spoiler, bool arm);
        [OperationContract(IsOneWay=true)]
        void setMCPData(int heading, int speed, int alt, int vs, int banklimit, int course1, int course2, bool iasWarningA, bool iasWarningB);
        [OperationContract(IsOneWay=true)]
        void pushMCPDisplayInhibit(bool[] inhibit);
        [OperationContract(IsOneWay=true)]
        void atDisconnectAck();
        [OperationContract(IsOneWay=true)]
        void atDisconnect();
        [OperationContract]
        byte guard();
        [OperationContract(IsOneWay=true)]
        void setGlideAngle(float angle);
        /// <summary>
        /// subscribe hands back an ISimulatorSession through an out parameter, so that type must be
        /// serializable by the contract.
        /// </summary>
        [OperationContract]
        bool subscribe(int version, out ISimulatorSession simulator);
        [OperationContract]
        LNAVLeg[] LNAVLegComplete();
        [OperationContract(IsOneWay=true)]
        void mipPassThrough(string[] lines);
        [OperationContract(IsOneWay=true)]
        void altIntervention(int alt);
        [OperationContract]
        bool requestLNAV(out bool holdForIntercept);
        [OperationContract]
        bool controlLoadingAvailable();
        /// <summary>
        /// Values typed as object in these dictionaries serialize only if their runtime types are
        /// known to the serializer.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void pushCLState(Dictionary<string, object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState);
        [OperationContract(IsOneWay=true)]
        void pushCLAxes(double elevatorTrim, double elevator, double aileronTrim, double aileron);
        [OperationContract]
        void getILSData(int nav, out double lat, out double lon, out double trueCourse);
        [OperationContract(IsOneWay=true)]
        void togaPressed();
    }

    internal enum MapOptionsEnum
    {
        Weather,
        Stations,
        Waypoints,
        Airports,
        Data,
        Pos,
        Terrain,
    }

    internal enum RMPDisplayMode
    {
        Off,
        Dashed,
        NAV,
        HF,
        Sense,
        Data,
        ADF,
        LightTest,
    }

    internal enum MultiNavDisplayMode
    {
        Off,
        Normal,
        Error,
        LightTest,
    }

    /// <summary>
    /// Values are powers of two so alignment stages can be combined; for example attitude plus
    /// heading gives 1 | 4 = 5. The enum carries no [Flags] attribute, so combined values print as
    /// numbers.
    /// </summary>
    internal enum IRSAlignType
    {
        None = 0,
        HasAtt = 1,
        HasPos = 2,
        HasHeading = 4,
    }

    internal enum IRSDisplayMode
    {
        Off,
        Test,
        LightTest,
        Tk,
        Gs,
        W,
        E,
        N,
        S,
        H,
        Wind,
        Sts,
        Hdg,
    }

    internal enum RadioDisplayMode
    {
        Off,
        Normal,
        LightTest,
        TestFail,
        TestPass,
    }

    /// <summary>
    /// subscribe is the only request-reply operation; guard and pushValue are one-way and give the
    /// caller no confirmation.
    /// </summary>
    [ServiceContract(SessionMode=SessionMode.Required, CallbackContract=typeof(IRemotecontrolCallback))]
    internal interface IRemoteControl
    {
        [OperationContract(IsOneWay=true)]
        void guard();
        [OperationContract(IsOneWay=true)]
        void pushValue(RemoteControlEnum id, int value);
        [OperationContract]
        bool subscribe();
    }

    /// <summary>
    /// Mirrors IRemoteControl.pushValue so one value can travel in both directions with the same
    /// RemoteControlEnum numbering.
    /// </summary>
    internal interface IRemotecontrolCallback
    {
        [OperationContract(IsOneWay=true)]
        void pushValue(RemoteControlEnum id, int value);
    }

    /// <summary>
    /// Unlike the other services this one has no session requirement and no callback, so every call
    /// is a separate request and reply.
    /// </summary>
    [ServiceContract]
    internal interface IAircraftDataSource
    {
        [OperationContract]
        BeldaLor.MapItem[]  getMapData(MapDataEnum type, int offset);
        [OperationContract]
        RouteData               getRouteData();
        /// <summary>
        /// The hash out parameter comes back alongside the config, so a caller can compare it with
        /// an earlier hash instead of comparing dictionaries.
        /// </summary>
        [OperationContract]
        Dictionary<CockpitSetupItemsEnum, int>              getConfig(out int hash);
        [OperationContract]
        RemoteData              getPrimaryData(bool main, bool engine);
        [OperationContract]
        bool                    subscribe(int protocol);
        /// <summary>
        /// nm and factor are ints, so fractional ranges or scales cannot be requested.
        /// </summary>
        [OperationContract]
        BeldaLor.DemData    getDem(double lat, double lon, int nm, int factor);
        [OperationContract]
        BeldaLor.VerticalProfile    getVerticalProfile(double lat, double lon, int nm);
        [OperationContract]
        CloudReport             getWeather();
        [OperationContract]
        IndicatorDescriptor[] getIndicatorDescriptors();
    }

    internal enum ThrustLimitEnum
    {
        TO,
        TO1,
        TO2,
        CLB,
        CLB1,
        CLB2,
        GA,
        AUTO,
        CON,
        CRZ,
        CUTBACK,
    }
}

namespace RestSharp
{
    /// <summary>
    /// Members have implicit ordinals 0 to 8, so any code that stores a method as a number depends
    /// on this order.
    /// </summary>
    internal enum Method
    {
        GET,
        POST,
        PUT,
        DELETE,
        HEAD,
        OPTIONS,
        PATCH,
        MERGE,
        COPY,
    }
}

namespace RestSharp.Authenticators.OAuth
{
    /// <summary>
    /// Marked [DataContract] but the members carry no [EnumMember]. Under DataContractSerializer
    /// such an enum serializes no values, so annotate the members before using it in a data
    /// contract.
    /// </summary>
    [DataContract]
    internal enum OAuthSignatureMethod
    {
        HmacSha1,
        HmacSha256,
        PlainText,
        RsaSha1,
    }

    [DataContract]
    internal enum OAuthSignatureTreatment
    {
        Escaped,
        Unescaped,
    }

    [DataContract]
    internal enum OAuthParameterHandling
    {
        HttpAuthorizationHeader,
        UrlOrPostParameters,
    }

    [DataContract]
    internal enum OAuthType
    {
        RequestToken,
        AccessToken,
        ProtectedResource,
        ClientAuthentication,
    }

    [DataContract]
    internal enum HttpPostParameterType
    {
        Field,
        File,
    }
}

namespace System
{
    internal enum ExceptionArgument
    {
        task,
        source,
        state,
    }
}

/// <summary>
/// cbData is a uint, so a byte count can never be negative.
/// </summary>
public delegate void DataCallback(IBinaryRecord pData, uint cbData);

internal enum TestStatus
{
    PENDING,
    PASSED,
    FAILED,
}

/// <summary>
/// Explicit layout fixes the unmanaged image at 11 bytes: eight one-byte flags at offsets 0 to 7, a
/// byte at 8 and a short at 9 to 10. Changing any offset or the size changes the wire layout for
/// whatever reads this struct.
/// </summary>
[Serializable, StructLayout(LayoutKind.Explicit, Size=11)]
public struct ControlFlags
{
    /// <summary>
    /// U1 marshals each bool as a single byte; without it the default bool marshalling is four
    /// bytes wide and would overlap the next offset.
    /// </summary>
    [FieldOffset(0), MarshalAs(UnmanagedType.U1)]
    public bool StartSystem;
    [FieldOffset(1), MarshalAs(UnmanagedType.U1)]
    public bool SetMainReference;
    [FieldOffset(2), MarshalAs(UnmanagedType.U1)]
    public bool SetTrimReference_Plus;
    [FieldOffset(3), MarshalAs(UnmanagedType.U1)]
    public bool SetTrimReference_Min;
    [FieldOffset(4), MarshalAs(UnmanagedType.U1)]
    public bool Reset_Trim;
    [FieldOffset(5), MarshalAs(UnmanagedType.U1)]
    public bool Shocking;
    [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
    public bool Reset_Drive;
    [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
    public bool AutoPilotOn;
    [FieldOffset(8)]
    public byte resByte;
    /// <summary>
    /// The short starts at offset 9, so it is unaligned; it still ends inside the declared Size of
    /// 11 (9 + 2).
    /// </summary>
    [FieldOffset(9)]
    public short resWord;
}

public enum OnOffState
{
    OFF,
    ON,
}

public enum DateFormat
{
    IsoDateFormat,
    MicrosoftDateFormat,
}

/// <summary>
/// Several names alias the same value (None and Level0 are 0, BestSpeed and Level1 are 1, Default
/// and Level6 are 6, BestCompression and Level9 are 9). Parsing or printing may therefore return
/// either alias.
/// </summary>
internal enum CompressionLevel
{
    None = 0,
    Level0 = 0,
    BestSpeed = 1,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5,
    Default = 6,
    Level6 = 6,
    Level7 = 7,
    Level8 = 8,
    BestCompression = 9,
    Level9 = 9,
}

internal enum ExistingFileAction
{
    Throw,
    OverwriteSilently,
    DoNotOverwrite,
    InvokeExtractProgressEvent,
}

public enum LineStyle
{
    Solid,
    Dash,
    Dot,
    DashDot,
    DashDotDot,
    Custom,
}

public enum ItemFilterMode
{
    Include,
    Ignore,
}

/// <summary>
/// The flag values begin at bit 16 (65536), which leaves the low 16 bits free for other data
/// combined with these flags.
/// </summary>
[Flags]
internal enum TerrainFlags
{
    TERRAIN = 65536,
    PLATFORMS = 131072,
    BATHYMETRY = 262144,
    /// <summary>
    /// IGNORE_WAVES and TERRAIN_AVG share the value 524288, so a set bit cannot tell them apart,
    /// and ToString reports only one of the two names.
    /// </summary>
    IGNORE_WAVES = 524288,
    TERRAIN_AVG = 524288,
}

internal enum HostPlatform
{
    Unknown = 0,
    Windows = 1,
    Linux = 2,
    Darwin = 3,
    FreeBSD = 4,
}

[Flags]
internal enum OptionFlags
{
    NoFlags = 0,
    FlagOne = 1,
    FlagTwo = 2,
    FlagFour = 4,
    FlagEight = 8,
    FlagSixteen = 16,
    FlagThirtyTwo = 32,
    FlagSixtyFour = 64,
    /// <summary>
    /// 127 is the OR of the seven single-bit flags 1 through 64. A new flag would also have to be
    /// added here for AllFlags to keep covering every flag.
    /// </summary>
    AllFlags = 127,
}

/// <summary>
/// Pack=1 removes padding, so the struct is exactly 2 + 2 + 2 + 1 + 1 = 8 bytes and field order
/// matches the byte order. Reordering fields changes the unmanaged layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
internal struct PackedRecord
{
    public ushort Code;
    public short FirstValue;
    public short SecondValue;
    public byte FirstByte;
    public byte SecondByte;
}

[Flags]
public enum ItemChangeFlags
{
    DEFAULT = 0,
    CHANGED = 1,
    TAGGED = 2,
}

/// <summary>
/// TContext is contravariant (in), so a handler for a base context type can be used where a derived
/// one is expected. TResult is invariant because it appears inside Task.
/// </summary>
internal interface IRetryHandler<in TContext, TResult>
{
    Task<TResult> ExecuteWithRetry(TContext context, CancellationToken cancellationToken, Func<Task<TResult>> action);
}

internal struct ByteBlock
{
    public byte FirstByte;
    public byte SecondByte;
    public byte ThirdByte;
    /// <summary>
    /// ByValArray with SizeConst=8 marshals Payload inline as eight bytes after the three single
    /// bytes. The managed array must hold at least eight elements when marshalled out.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public byte[] Payload;
}

internal interface IStatusReporter : IReporterBase, IReportChannel
{
    string Report(ReportEntry entry);
}

internal interface IXmlPersistable
{
    string Identifier { get; set; }
    void LoadFromXml(XElement element);
    void SaveToXml(XElement element);
}

internal interface IValueConverter
{
    ConvertedValue Convert(double value);
    ConvertedValue Convert(DateTime value);
}

public interface IHardwareProvider : IPanelView
{
    IEnumerable<CyvoTor.HardwareEntry> GetHardwareEntries();
    void SetHardwareMap(Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> map);
    bool? GetHardwareState(CyvoTor.HardwareAddress address);
    /// <summary>
    /// The nullable return lets a value that cannot be read come back as null instead of a
    /// sentinel, and callers must handle that case. The minimum and maximum bounds are the caller's
    /// range.
    /// </summary>
    int? ReadValue(CyvoTor.HardwareAddress address, int minimum, int maximum);
    int? ReadIndex(CyvoTor.HardwareAddress address);
    int? FindHardwareIndex(CyvoTor.HardwareAddress address);
    void SetIndicator(CyvoTor.HardwareAddress address, IndicatorSetting setting);
    void SetIndicator(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);
    void SetIndicator(CyvoTor.HardwareAddress address, bool value);
    void SetIndicator(CyvoTor.HardwareAddress address, double value);
}
