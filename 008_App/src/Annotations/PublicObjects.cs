/*
 * Declares types only, with no method bodies: a broad HTTP client contract, interop structs with
 * fixed byte layouts, enums whose numbers are fixed by explicit or positional values, and a few
 * delegates and constant holders. No state is held and no logic runs here; implementations decide
 * behavior, so what this code enforces is shape. That means the byte offsets and packing of the
 * structs, the numeric value behind every enum member, and the generic constraints on the client
 * methods. Reordering fields or enum members, or inserting members in the middle, changes layouts
 * and numbers that other code reads and writes.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Annotations
{
  /// <summary>
  /// Contract for a configurable HTTP client whose request calls all take an IRequestBuilder. The
  /// With* members return an IApiClient, so they can be chained before a call; whether they return
  /// the same instance or a new one is up to the implementation. Calls come in families: Execute,
  /// ExecuteLabeled and ExecuteNamed hand the result to a callback and return an
  /// IApiRequestBuilder. Prepare, Get and Post return the result directly, and the Async members
  /// wrap it in a Task. Each family has an untyped form returning IHttpResult and a generic form
  /// returning IHttpResult&lt;T0&gt;.
  /// </summary>
  internal interface IApiClient
  {
    IApiClient WithOptions( IDisplayNameProvider p0 );

    /// <summary>
    /// The callback receives the result together with an IApiRequestBuilder, the same type this
    /// method returns.
    /// </summary>
    IApiRequestBuilder Execute( IRequestBuilder p0,
                                Action< IHttpResult, IApiRequestBuilder > p1 );

    IApiRequestBuilder Execute< T0 >( IRequestBuilder p0,
                                      Action< IHttpResult< T0 >,
                                        IApiRequestBuilder > p1 );

    /// <summary>
    /// Overloads that take a RestSharp.Method choose the HTTP verb explicitly; the overloads
    /// without one leave the verb to the implementation.
    /// </summary>
    IApiRequestBuilder Execute( IRequestBuilder p0,
                                Action< IHttpResult, IApiRequestBuilder > p1,
                                RestSharp.Method p2 );

    IApiRequestBuilder Execute< T0 >( IRequestBuilder p0,
                                      Action< IHttpResult< T0 >,
                                        IApiRequestBuilder > p1,
                                      RestSharp.Method p2 );

    /// <summary>
    /// Turns an untyped result into a typed one; unlike Prepare&lt;T0&gt;, Get&lt;T0&gt; and
    /// Post&lt;T0&gt;, this member puts no new() constraint on T0.
    /// </summary>
    IHttpResult< T0 > Deserialize< T0 >( IHttpResult p0 );

    IApiClient WithPathTransform( Func< string, string > p0 );

    /// <summary>
    /// The decoder is given a string and an Encoding and must return a string; when it runs is up
    /// to the implementation.
    /// </summary>
    IApiClient WithContentDecoder( Func< string, System.Text.Encoding, string > p0 );

    IHttpResult Prepare( IRequestBuilder p0 );

    IHttpResult Prepare( IRequestBuilder p0, RestSharp.Method p1 );

    /// <summary>
    /// The new() constraint means T0 must be a non-abstract type with a public parameterless
    /// constructor. Prepare, Get and Post carry it in their generic forms, while Execute&lt;T0&gt;,
    /// ExecuteAsync&lt;T0&gt;, GetAsync&lt;T0&gt; and PostAsync&lt;T0&gt; do not.
    /// </summary>
    IHttpResult< T0 > Prepare< T0 >( IRequestBuilder p0 ) where T0 : new();

    IHttpResult< T0 > Prepare< T0 >( IRequestBuilder p0, RestSharp.Method p1 )
      where T0 : new();

    /// <summary>
    /// Returns a plain byte array rather than an IHttpResult, so no status information comes back
    /// through this signature; the second overload adds a bool whose meaning belongs to the
    /// implementation.
    /// </summary>
    byte[] Download( IRequestBuilder p0 );

    byte[] Download( IRequestBuilder p0, bool p1 );

    /// <summary>
    /// Two ways to get the address derived from a request builder: one returns a Uri, the other a
    /// string.
    /// </summary>
    Uri BuildUri(
                 IRequestBuilder p0 );

    string BuildUriText( IRequestBuilder p0 );

    /// <summary>
    /// ExecuteLabeled and ExecuteNamed have identical parameter lists in both their untyped and
    /// generic forms, so callers choose between them by name alone; the trailing string is passed
    /// through to the implementation.
    /// </summary>
    IApiRequestBuilder ExecuteLabeled( IRequestBuilder p0,
                                       Action< IHttpResult, IApiRequestBuilder > p1,
                                       string p2 );

    IApiRequestBuilder ExecuteNamed( IRequestBuilder p0,
                                     Action< IHttpResult, IApiRequestBuilder > p1,
                                     string p2 );

    IApiRequestBuilder ExecuteLabeled< T0 >( IRequestBuilder p0,
                                             Action< IHttpResult< T0 >,
                                               IApiRequestBuilder > p1, string p2 );

    IApiRequestBuilder ExecuteNamed< T0 >( IRequestBuilder p0,
                                           Action< IHttpResult< T0 >,
                                             IApiRequestBuilder > p1, string p2 );

    /// <summary>
    /// Exposes the underlying System.Net.HttpWebRequest to a caller-supplied action, which is why
    /// System.Net is imported.
    /// </summary>
    void ConfigureHttpRequest( Action< HttpWebRequest > p0 );

    /// <summary>
    /// Obsolete without the error flag, so calls still compile and only raise a warning; the
    /// overload below takes a factory delegate returning IValueResolver instead of a ready
    /// instance.
    /// </summary>
    [ Obsolete( "Use the overload that accepts a factory delegate" ) ]
    void RegisterHandler( string p0, IValueResolver p1 );

    void RegisterHandler( string p0, Func< IValueResolver > p1 );

    /// <summary>
    /// Removal is keyed by the same string that RegisterHandler takes.
    /// </summary>
    void RemoveHandler( string p0 );

    void Reset();

    /// <summary>
    /// The synchronous Get and Post take an extra string beyond the request builder.
    /// </summary>
    IHttpResult Get( IRequestBuilder p0, string p1 );

    IHttpResult Post( IRequestBuilder p0, string p1 );

    IHttpResult< T0 > Get< T0 >( IRequestBuilder p0, string p1 )
      where T0 : new();

    IHttpResult< T0 > Post< T0 >( IRequestBuilder p0, string p1 )
      where T0 : new();

    /// <summary>
    /// Among the generic async overloads none accepts both a CancellationToken and a
    /// RestSharp.Method; only the untyped ExecuteAsync has an overload taking both.
    /// </summary>
    Task< IHttpResult< T0 > > ExecuteAsync< T0 >(
                                                  IRequestBuilder p0,
                                                  CancellationToken p1 );

    Task< IHttpResult< T0 > > ExecuteAsync< T0 >(
                                                  IRequestBuilder p0,
                                                  RestSharp.Method p1 );

    Task< IHttpResult< T0 > > ExecuteAsync< T0 >( IRequestBuilder p0 );

    Task< IHttpResult< T0 > > GetAsync< T0 >( IRequestBuilder p0 );

    Task< IHttpResult< T0 > > GetAsync< T0 >( IRequestBuilder p0,
                                              CancellationToken p1 );

    Task< IHttpResult< T0 > > PostAsync< T0 >( IRequestBuilder p0 );

    Task< IHttpResult< T0 > > PostAsync< T0 >( IRequestBuilder p0,
                                               CancellationToken p1 );

    Task< IHttpResult > ExecuteAsync( IRequestBuilder p0,
                                      CancellationToken p1 );

    Task< IHttpResult > ExecuteAsync(
                                      IRequestBuilder p0,
                                      CancellationToken p1, RestSharp.Method p2 );

    Task< IHttpResult > ExecuteAsync( IRequestBuilder p0 );

    Task< IHttpResult > GetAsync( IRequestBuilder p0 );

    Task< IHttpResult > GetAsync( IRequestBuilder p0,
                                  CancellationToken p1 );

    Task< IHttpResult > PostAsync( IRequestBuilder p0 );

    Task< IHttpResult > PostAsync( IRequestBuilder p0,
                                   CancellationToken p1 );
  }

  /// <summary>
  /// Public, unlike most types here; implementers must supply every member of IFlightDataSource and
  /// IPlaneState as well as the single method added below.
  /// </summary>
  public interface ISimStateListener : IFlightDataSource, IPlaneState
  {
    void ApplyStateFlags( bool p0, bool p1 );
  }

  /// <summary>
  /// Explicit layout with Size = 11 pins every byte: eight one-byte bools at offsets 0 to 7, a byte
  /// at 8 and a short at 9 and 10, giving 8 + 1 + 2 = 11 with no padding. The short sits at an odd
  /// offset, which explicit layout permits.
  /// </summary>
  [ Serializable ]
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Explicit, Size = 11 ) ]
  public struct ControlFlags
  {
    /// <summary>
    /// MarshalAs U1 makes the bool marshal as one byte; without it the default marshaling of bool
    /// is a four-byte value, which would not fit the one-byte slot these offsets allot.
    /// </summary>
    [ System.Runtime.InteropServices.FieldOffset( 0 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool StartSystem;

    [ System.Runtime.InteropServices.FieldOffset( 1 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool SetMainReference;

    [ System.Runtime.InteropServices.FieldOffset( 2 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool SetTrimReference_Plus;

    [ System.Runtime.InteropServices.FieldOffset( 3 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool SetTrimReference_Min;

    [ System.Runtime.InteropServices.FieldOffset( 4 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool Reset_Trim;

    [ System.Runtime.InteropServices.FieldOffset( 5 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool Shocking;

    [ System.Runtime.InteropServices.FieldOffset( 6 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool Reset_Drive;

    [ System.Runtime.InteropServices.FieldOffset( 7 ) ]
    [ System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 ) ]
    public bool AutoPilotOn;

    /// <summary>
    /// The byte and short fields are blittable and need no MarshalAs; together they fill offsets 8
    /// to 10.
    /// </summary>
    [ System.Runtime.InteropServices.FieldOffset( 8 ) ]
    public byte resByte;

    [ System.Runtime.InteropServices.FieldOffset( 9 ) ]
    public short resWord;
  }

  /// <summary>
  /// Backed by uint so that values above int.MaxValue fit. Every member has the top bits set to F,
  /// and the low part counts up by one with no gaps, from 0 for NULL to 0xC2 for LAST. For example,
  /// TransmitClientEvent is 0xF0000005, with low part 5. LAST is one past the final command,
  /// 0xF00000C1. Cast to int, NULL would read as -268435456, so keep these values unsigned.
  /// </summary>
  internal enum SimConnectClientEvent : uint
  {
    /// <summary>
    /// NULL is a member name, not C# null. Because every member is at least 0xF0000000, a
    /// zero-initialized field of this enum holds 0, which matches no member.
    /// </summary>
    NULL                 = 0xF0000000,
    OPEN                 = 0xF0000001,
    CLOSE                = 0xF0000002,
    TEST                 = 0xF0000003,
    MapClientEventToSimEvent           = 0xF0000004,
    TransmitClientEvent                = 0xF0000005,
    SetSystemEventState                = 0xF0000006,
    AddClientEventToNotificationGroup  = 0xF0000007,
    RemoveClientEvent                  = 0xF0000008,
    SetNotificationGroupPriority       = 0xF0000009,
    ClearNotificationGroup             = 0xF000000A,
    RequestNotificationGroup           = 0xF000000B,
    AddToDataDefinition                = 0xF000000C,
    ClearDataDefinition                = 0xF000000D,
    RequestDataOnSimObject             = 0xF000000E,
    RequestDataOnSimObjectType         = 0xF000000F,
    SetDataOnSimObject                 = 0xF0000010,
    MapInputEventToClientEvent         = 0xF0000011,
    SetInputGroupPriority              = 0xF0000012,
    RemoveInputEvent                   = 0xF0000013,
    ClearInputGroup                    = 0xF0000014,
    SetInputGroupState                 = 0xF0000015,
    RequestReservedKey                 = 0xF0000016,
    SubscribeToSystemEvent             = 0xF0000017,
    UnsubscribeFromSystemEvent         = 0xF0000018,
    WeatherRequestInterpolatedObservation               = 0xF0000019,
    WeatherRequestObservationAtStation                  = 0xF000001A,
    WeatherRequestObservationAtNearestStation           = 0xF000001B,
    WeatherCreateStation                                = 0xF000001C,
    WeatherRemoveStation                                = 0xF000001D,
    WeatherSetObservation                               = 0xF000001E,
    WeatherSetModeServer                                = 0xF000001F,
    WeatherSetModeTheme                                 = 0xF0000020,
    WeatherSetModeGlobal                                = 0xF0000021,
    WeatherSetModeCustom                                = 0xF0000022,
    WeatherSetDynamicUpdateRate                         = 0xF0000023,
    WeatherRequestCloudState                            = 0xF0000024,
    WeatherCreateThermal                                = 0xF0000025,
    WeatherRemoveThermal                                = 0xF0000026,
    AICreateParkedATCAircraft                           = 0xF0000027,
    AICreateEnrouteATCAircraft                          = 0xF0000028,
    AICreateNonATCAircraft                              = 0xF0000029,
    AICreateSimulatedObject                             = 0xF000002A,
    AIReleaseControl                                    = 0xF000002B,
    AIRemoveObject                                      = 0xF000002C,
    AISetAircraftFlightPlan                             = 0xF000002D,
    ExecuteMissionAction                                = 0xF000002E,
    CompleteCustomMissionAction                         = 0xF000002F,
    CameraSetRelative6DOF                               = 0xF0000030,
    MenuAddItem                                         = 0xF0000031,
    MenuDeleteItem                                      = 0xF0000032,
    MenuAddSubItem                                      = 0xF0000033,
    MenuDeleteSubItem                                   = 0xF0000034,
    RequestSystemState                                  = 0xF0000035,
    SetSystemState                                      = 0xF0000036,
    MapClientDataNameToID                               = 0xF0000037,
    CreateClientData                                    = 0xF0000038,
    AddToClientDataDefinition                           = 0xF0000039,
    ClearClientDataDefinition                           = 0xF000003A,
    RequestClientData                                   = 0xF000003B,
    SetClientData                                       = 0xF000003C,
    FlightLoad                                          = 0xF000003D,
    FlightSave                                          = 0xF000003E,
    FlightPlanLoad                                      = 0xF000003F,
    Text                                                = 0xF0000040,
    SubscribeToFacilities                               = 0xF0000041,
    UnsubscribeToFacilities                             = 0xF0000042,
    RequestFacilitiesList                               = 0xF0000043,
    ChangeVehicle                                       = 0xF0000044,
    SetCameraRenderSettings                             = 0xF0000045,
    SendCameraCommand        = 0xF0000046,
    CreateObserver           = 0xF0000047,
    RequestObserverData      = 0xF0000048,
    MoveObserver             = 0xF0000049,
    RotateObserver           = 0xF000004A,
    SetObserverPosition      = 0xF000004B,
    SetObserverRotation      = 0xF000004C,
    SetObserverLookAt        = 0xF000004D,
    SetObserverFieldOfView   = 0xF000004E,
    SetObserverStepSize      = 0xF000004F,
    SetObserverFocalLength   = 0xF0000050,
    SetObserverFocusFixed    = 0xF0000051,
    SetObserverRegime        = 0xF0000052,
    SetObserverZoomLevels    = 0xF0000053,
    RequestGroundInfo                                   = 0xF0000054,
    RequestGroundInfoOnSimObject                        = 0xF0000055,
    RegisterExternalSim                                 = 0xF0000056,
    UnregisterExternalSim                               = 0xF0000057,
    RegisterExternalSecondarySim                        = 0xF0000058,
    UnregisterExternalSecondarySim                      = 0xF0000059,
    AttachExternalSecondarySimToSimObject               = 0xF000005A,
    DetachExternalSecondarySimFromSimObject             = 0xF000005B,
    AICreateObjectWithExternalSim                       = 0xF000005C,
    ChangeVehicleWithExternalSim                        = 0xF000005D,
    RequestSynchronousBlock                             = 0xF000005E,
    SynchronousUnblock                                  = 0xF000005F,
    SetSynchronousTimeout                               = 0xF0000060,
    SubscribeToSystemEventEx                            = 0xF0000061,
    AttachObjectToSimObject                             = 0xF0000062,
    AttachSimObjectToSimObject                          = 0xF0000063,
    ReleaseSimObjectFromSimObject                       = 0xF0000064,
    AISetGroundClamp                                    = 0xF0000065,
    SetCameraColorizationMode                           = 0xF0000066,
    SetCameraSensorMode                                 = 0xF0000067,
    CreateEffect                                        = 0xF0000068,
    RemoveEffect                                        = 0xF0000069,
    AttachWeaponToObject                                = 0xF000006A,
    ClearWeapons                                        = 0xF000006B,
    CreateCameraDefinition                              = 0xF000006C,

    CreateCameraInstance        = 0xF000006D,
    DeleteCameraInstance        = 0xF000006E,
    SetCameraHorizontalFov      = 0xF000006F,
    SetCameraVerticalFov        = 0xF0000070,
    SetCameraFov                = 0xF0000071,
    CameraSetRelative6DofByName = 0xF0000072,
    SetMainCameraSensorMode     = 0xF0000073,
    SetMainCameraHorizontalFov  = 0xF0000074,
    SetMainCameraVerticalFov    = 0xF0000075,
    SetMainCameraFov            = 0xF0000076,
    CameraZoomIn                = 0xF0000077,
    CameraZoomOut               = 0xF0000078,
    MainCameraZoomIn            = 0xF0000079,
    MainCameraZoomOut           = 0xF000007A,
    OpenView                    = 0xF000007B,
    CloseView                   = 0xF000007C,
    UndockView                  = 0xF000007D,
    DockView                    = 0xF000007E,
    SetCameraWindowPosition     = 0xF000007F,
    SetCameraWindowSize         = 0xF0000080,
    ChangeView                  = 0xF0000081,
    AddPostProcess              = 0xF0000082,
    AddPostProcessMainCamera    = 0xF0000083,
    RemovePostProcess           = 0xF0000084,
    RemovePostProcessMainCamera = 0xF0000085,
    CameraSmoothRelative6DOF    = 0xF0000086,
    CameraSmoothRelative6DofByName = 0xF0000087,
    CameraPanToView                = 0xF0000088,
    MainCameraPanToView            = 0xF0000089,

    AICreateSimulatedObjectEx  = 0xF000008A,
    AIReleaseControlEx         = 0xF000008B,

    ReportWeaponDamage         = 0xF000008C,

    RequestVersion             = 0xF000008D,

    RequestSceneryComplexity   = 0xF000008E,

    RequestShadowFlags         = 0xF000008F,

    ObserverTrackEntityOn      = 0xF0000090,
    ObserverTrackEntityOff     = 0xF0000091,
    ObserverAttachToEntityOn   = 0xF0000092,
    ObserverAttachToEntityOff  = 0xF0000093,

    SetObserverLookAtEx        = 0xF0000094,

    RequestCameraFov                = 0xF0000095,
    RequestCameraRelative6DOF       = 0xF0000096,
    RequestCameraRelative6DofByName = 0xF0000097,
    RequestCameraSensorMode         = 0xF0000098,
    RequestCameraWindowPosition     = 0xF0000099,
    RequestCameraWindowSize         = 0xF000009A,
    RequestMainCameraFov            = 0xF000009B,
    RequestMainCameraSensorMode     = 0xF000009C,

    RequestGoalDataByGUID        = 0xF000009D,
    RequestGoalDataByIndex       = 0xF000009E,
    ResolveGoal                  = 0xF000009F,

    RequestGoalCount             = 0xF00000A0,
    RequestMissionObjectiveCount = 0xF00000A1,

    RequestMissionObjectiveDataByGUID  = 0xF00000A2,
    RequestMissionObjectiveDataByIndex = 0xF00000A3,

    RequestFlightSegmentCount          = 0xF00000A4,
    RequestFlightSegmentDataByGUID     = 0xF00000A5,
    RequestFlightSegmentDataByIndex    = 0xF00000A6,

    RequestFlightSegmentRangeData      = 0xF00000A7,

    RequestChildGoalDataByIndex = 0xF00000A8,

    GenerateFlightAnalysisDiagrams = 0xF00000A9,

    RequestLandingTriggerCount               = 0xF00000AA,
    RequestLandingTriggerLandingInfoCount    = 0xF00000AB,
    RequestLandingTriggerLandingInfoByIndex  = 0xF00000AC,

    RequestSessionDuration = 0xF00000AD,

    RequestAttachPointData = 0xF00000AE,

    PlaybackRecording          = 0xF00000AF,
    StartRecorder              = 0xF00000B0,
    StopRecorderAndSaveRecording = 0xF00000B1,
    RequestRecordingInfo       = 0xF00000B2,

    RequestBookmarkInfo        = 0xF00000B3,

    ObserverTrackLocationOn  = 0xF00000B4,
    ObserverTrackLocationOff = 0xF00000B5,

    SetObserverSceneryOrigin = 0xF00000B6,

    RequestTrafficSettings   = 0xF00000B7,
    SetTrafficSettings       = 0xF00000B8,

    RequestJoystickDeviceInfo = 0xF00000B9,

    RequestMobileSceneryInRadius = 0xF00000BA,
    RequestMobileSceneryDataByID = 0xF00000BB,

    CaptureImage = 0xF00000BC,

    BeginVideoStream = 0xF00000BD,
    EndVideoStream   = 0xF00000BE,

    TransmitClientEvent64 = 0xF00000BF,
    MenuAddItem64         = 0xF00000C0,
    MenuAddSubItem64      = 0xF00000C1,
    LAST                  = 0xF00000C2,
  }

  /// <summary>
  /// Sequential with Pack = 1: two uints in declaration order, 8 bytes in all.
  /// </summary>
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 ) ]
  internal struct UIntPair
  {
    public uint VersionMajor;
    public uint VersionMinor;
  }

  /// <summary>
  /// The out modifier makes T0 covariant, so an ICountableSequence&lt;string&gt; can be used where
  /// ICountableSequence&lt;object&gt; is expected; Count lets callers get the size without
  /// enumerating.
  /// </summary>
  internal interface ICountableSequence< out T0 > : System.Collections.Generic.IEnumerable< T0 >
  {
    int Count { get; }
  }

  /// <summary>
  /// Flags enum: None is 0, Objects bit 1, Arrays bit 2, All their union 3, and Auto a separate bit
  /// 4 that All does not include. All | Auto is 7. Note that HasFlag(None) is true for every value,
  /// since testing against zero always succeeds.
  /// </summary>
  [ System.Flags ]
  internal enum ValidationTargets
  {
    None    = 0,
    Objects = 1,
    Arrays  = 2,
    All     = Objects | Arrays,
    Auto    = 4,
  }

  /// <summary>
  /// Values run 0 to 7 in declaration order, so numeric comparisons follow this list, and a
  /// default-initialized FlightPhase is PreFlight.
  /// </summary>
  internal enum FlightPhase
  {
    PreFlight = 0,
    Takeoff   = 1,
    Climb     = 2,
    Cruise    = 3,
    Descent   = 4,
    Approach  = 5,
    GA        = 6,
    Done      = 7,
  }

  /// <summary>
  /// Three doubles packed with no gaps, 24 bytes.
  /// </summary>
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 ) ]
  internal struct Vector3D
  {
    public double X;
    public double Y;
    public double Z;
  }

  /// <summary>
  /// The params array lets callers pass arguments inline; calling with none passes an empty array.
  /// </summary>
  internal delegate T1 TargetedInvoker< T0, T1 >( T0 target, params object[] args );

  /// <summary>
  /// Sequential with Pack = 1, so the two fields are laid out back to back with no padding; the
  /// total size depends on the sizes of those two types.
  /// </summary>
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 ) ]
  internal struct RecordPair
  {
    public AtcParameterType First;
    public SecondRecord Second;
  }

  /// <summary>
  /// Holds only const strings, which the compiler copies into each use site. Code compiled against
  /// an older value keeps the old text until it is rebuilt.
  /// </summary>
  internal struct UnitSuffixes
  {
    public const string UnitSuffixS = "s";
    public const string UnitSuffixU = "u";
  }

  /// <summary>
  /// ALL and ALL_CRAFT share the value 1, so they are interchangeable. Converting 1 back to a name
  /// with ToString yields one of the two, and which one is not specified, so compare by value
  /// rather than by name.
  /// </summary>
  internal enum SimObjectType2
  {
    USER           = 0,
    ALL            = 1,
    ALL_CRAFT      = 1,
    AIRCRAFT       = 2,
    HELICOPTER     = 3,
    BOAT           = 4,
    GROUND         = 5,
    MISSION        = 6,
    MOBILE_SCENERY = 7,
  }

  /// <summary>
  /// Both members work on plain object, so any type checks and casts fall to the caller and the
  /// implementation.
  /// </summary>
  internal interface IObjectMapper
  {
    void Apply( object p0, object p1 );
    object Map( object p0 );
  }

  /// <summary>
  /// Three uints packed in order, 12 bytes.
  /// </summary>
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 ) ]
  internal struct UIntTriplet
  {
    public uint FirstValue;
    public uint SecondValue;
    public uint ThirdValue;
  }

  /// <summary>
  /// Pack = 1 stops the uint from being padded. The offsets are Latitude 0, Longitude 8, Altitude
  /// 16, Flags 24, Pitch 28 and Heading 36, for 44 bytes in all. With default packing Flags would
  /// be followed by 4 bytes of padding, moving Pitch to 32 and making the struct 48 bytes.
  /// </summary>
  [ System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1 ) ]
  internal struct OrientedPosition
  {
    public double Latitude;
    public double Longitude;
    public double Altitude;
    public uint Flags;
    public double Pitch;
    public double Heading;
  }

  /// <summary>
  /// Sequential values 0 to 5 with no Flags attribute, so members are meant to be picked one at a
  /// time; bitwise combinations produce other members' numbers, for example Intersect | Union is 3,
  /// which is Xor.
  /// </summary>
  internal enum SelectionMode
  {
    Replace    = 0,
    Intersect  = 1,
    Union      = 2,
    Xor        = 3,
    Exclude    = 4,
    Complement = 5,
  }

  internal delegate object ArgsInvokeDelegate< T0 >( params object[] args );

  /// <summary>
  /// Implicit order matters only through the explicit values 0 to 6; a default-initialized field is
  /// World.
  /// </summary>
  internal enum MeasurementUnit2
  {
    World       = 0,
    Display     = 1,
    Pixel       = 2,
    Point       = 3,
    Inch        = 4,
    Document    = 5,
    Millimeter  = 6,
  }

  /// <summary>
  /// Zero is INVALID, so a default-initialized field is invalid rather than a real type. The
  /// fixed-width string members run from STRING8 to STRING260, and each V member is the
  /// variable-length form of its group. MAX has no explicit value and takes one more than WSTRINGV,
  /// so it is 28.
  /// </summary>
  internal enum SimDataType
  {
    INVALID    = 0,
    INT32      = 1,
    INT64      = 2,
    FLOAT32    = 3,
    FLOAT64    = 4,
    STRING8    = 5,
    STRING32   = 6,
    STRING64   = 7,
    STRING128  = 8,
    STRING256  = 9,
    STRING260  = 10,
    STRINGV    = 11,
  
    INITPOSITION    = 12,
    MARKERSTATE     = 13,
    WAYPOINT        = 14,
    LATLONALT       = 15,
    XYZ             = 16,
    PBH             = 17,
    OBSERVER        = 18,
    OBJECT_DAMAGED_BY_WEAPON = 19,
    VIDEO_STREAM_INFO        = 20,
    WSTRING8       = 21,
    WSTRING32      = 22,
    WSTRING64      = 23,
    WSTRING128     = 24,
    WSTRING256     = 25,
    WSTRING260     = 26,
    WSTRINGV       = 27,
    MAX
  }

  /// <summary>
  /// The SCROLL members take 0 to 7 implicitly, the PRINT members restart at 0x100, so PRINT_CYAN
  /// is 0x107, and MENU is 0x200. The colors appear in the same order in both groups, so the low
  /// byte matches across them; for example, SCROLL_RED is 2 and PRINT_RED is 0x102.
  /// </summary>
  internal enum TextType
  {
    SCROLL_BLACK = 0,
    SCROLL_WHITE,
    SCROLL_RED,
    SCROLL_GREEN,
    SCROLL_BLUE,
    SCROLL_YELLOW,
    SCROLL_MAGENTA,
    SCROLL_CYAN,

    PRINT_BLACK = 0x0100,
    PRINT_WHITE,
    PRINT_RED,
    PRINT_GREEN,
    PRINT_BLUE,
    PRINT_YELLOW,
    PRINT_MAGENTA,
    PRINT_CYAN,

    MENU = 0x0200
  }

  /// <summary>
  /// Obsolete without the error flag, so uses of this delegate compile with a warning only.
  /// </summary>
  [ System.Obsolete( "JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details." ) ]
  internal delegate void ValidationEventHandler( object sender, ValidationEventArgs e );

  /// <summary>
  /// Values are implicit from 0, so NONE is 0 and VEHICLE is 13. Inserting a member mid-list
  /// renumbers everything after it. The semicolon after the closing brace is legal and has no
  /// effect.
  /// </summary>
  internal enum ParkingType
  {
    SIMCONNECT_PARKING_TYPE_NONE = 0, 
    SIMCONNECT_PARKING_TYPE_RAMP_GA,
    SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL, 
    SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM, 
    SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE, 
    SIMCONNECT_PARKING_TYPE_RAMP_CARGO, 
    SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO, 
    SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT,
    SIMCONNECT_PARKING_TYPE_GATE_SMALL, 
    SIMCONNECT_PARKING_TYPE_GATE_MEDIUM, 
    SIMCONNECT_PARKING_TYPE_GATE_HEAVY,   
    SIMCONNECT_PARKING_TYPE_DOCK_GA, 
    SIMCONNECT_PARKING_TYPE_FUEL, 
    SIMCONNECT_PARKING_TYPE_VEHICLE
  };
  
  /// <summary>
  /// The explicit 0 and 1 keep both values stable; a default-initialized field is INIT_PARKED.
  /// </summary>
  internal enum AircraftInitMode
  {
    INIT_PARKED  = 0,
    INIT_ENROUTE = 1, 
  };

  /// <summary>
  /// Maps a BeldaLor.GlobalEntityId to a string; which string, and what happens for unknown ids,
  /// belongs to the implementation.
  /// </summary>
  internal interface IEntityNameResolver
  {
    string GetEntityName( BeldaLor.GlobalEntityId p0 );
  }

  internal delegate void SettingChangedHandler( object o, string key, object value );

  /// <summary>
  /// Lookup keys written in lowercase with embedded spaces. An exact string comparison must match
  /// case and spacing, so "Model Name" would not equal ModelNameKey.
  /// </summary>
  internal static class CpuInfoKeys
  {
    internal const string PhysicalIdKey = "physical id";
    
    internal const string CpuCoresKey = "cpu cores";

    internal const string ModelNameKey = "model name";

    internal const string MaxFreqKey = "max freq";

    internal const string MinFreqKey = "min freq";
  }
}
