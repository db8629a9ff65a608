/*
 * Declares shared data shapes only, with no executable logic: fixed-layout structs for exchanging
 * records with native code, enums whose numeric values serve as codes, and interfaces and
 * delegates that other code implements or calls. The Pack = 1 structs have no padding. Their byte
 * size is the sum of their fields, and field order fixes each offset. Some enums give every value
 * explicitly, while the rest take their numbers from declaration order. Nothing here keeps state
 * or needs an order of calls. The interfaces only fix method shapes, and two of them return an
 * interface type so calls can be chained.
 */
namespace FlightSimInterop
{
/// <summary>
/// Sequential layout with Pack = 1 puts X, Y and Z back to back with no padding, 24 bytes in all.
/// Reordering the fields changes the native byte layout.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct GeoPoint
{
public double X;
public double Y;
public double Z;
}
/// <summary>
/// Generic two-argument callback with no return value. T0 types the first argument and T1 the
/// second.
/// </summary>
internal delegate void PairAction<T0, T1>(T0 t1, T1 t2);
/// <summary>
/// No CharSet is given, so the ByValTStr strings marshal as ANSI, each an inline 260-byte buffer.
/// With Pack = 1 the record is 4 + 16 + 4 × 260 + 8 + 8 + 4 = 1080 bytes.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct SimObjectInfo
{
public uint Size;
public global::System.Guid  Guid;
/// <summary>
/// ByValTStr copies the string into a fixed inline buffer that keeps room for the terminating null,
/// so text longer than 259 characters is cut short when marshaled to native memory.
/// </summary>
[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
public string Title;
[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
public string Author;
[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
public string Container;
[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
public string Model;
public double Latitude;
public double Longitude;
/// <summary>
/// Unsigned 32-bit, so this field holds 0 through 4294967295 and cannot carry a negative value.
/// </summary>
public uint Altitude;
}
/// <summary>
/// Values run 0 through 6 explicitly. NONE is 0, so it is what a default-initialized field of this
/// type holds.
/// </summary>
internal enum NavaidType
{
NONE = 0,
AIRPORT = 1,
INTERSECTION = 2,
VOR = 3,
NDB = 4,
USER = 5,
ATC = 6,
}
/// <summary>
/// Every method except Reset returns the interface itself, so setup calls can be chained. Optional
/// parameters, such as the content type in AddGzipContent, have their defaults compiled into each
/// caller. Changing a default here therefore affects callers only once they are rebuilt.
/// </summary>
internal interface HttpRequestInfo
{
HttpRequestInfo AddFile(string p0, string p1, string p2 = null);
HttpRequestInfo AddFile(string p0, byte[] p1, string p2, string p3 = null);
HttpRequestInfo AddFile(string p0, global::System.Action<global::System.IO.Stream> p1, string p2, long p3, string p4 = null);
HttpRequestInfo AddGzipContent(string p0, byte[] p1, string p2, string p3 = "application/x-gzip");
HttpRequestInfo AddBody(object p0, string p1);
HttpRequestInfo AddBody(object p0);
HttpRequestInfo AddJsonBody(object p0);
HttpRequestInfo AddXmlBody(object p0);
HttpRequestInfo AddXmlBody(object p0, string p1);
HttpRequestInfo AddObject(object p0, params string[] p1);
HttpRequestInfo AddObject(object p0);
/// <summary>
/// AddParameter and AddOrUpdateParameter come in matching overload sets: a cookie, a name and
/// value, and forms that add a ParameterSource and an extra string.
/// </summary>
HttpRequestInfo AddParameter(HttpCookie p0);
HttpRequestInfo AddParameter(string p0, object p1);
HttpRequestInfo AddParameter(string p0, object p1, ParameterSource p2);
HttpRequestInfo AddParameter(string p0, object p1, string p2, ParameterSource p3);
HttpRequestInfo AddOrUpdateParameter(HttpCookie p0);
HttpRequestInfo AddOrUpdateParameter(string p0, object p1);
HttpRequestInfo AddOrUpdateParameter(string p0, object p1, ParameterSource p2);
HttpRequestInfo AddOrUpdateParameter(string p0, object p1, string p2, ParameterSource p3);
HttpRequestInfo AddHeader(string p0, string p1);
HttpRequestInfo AddQuery(string p0, string p1);
HttpRequestInfo AddForm(string p0, string p1);
HttpRequestInfo SetCredentials(string p0, string p1);
HttpRequestInfo SetCredentialsWithPrompt(string p0, string p1, bool p2);
HttpRequestInfo SetDecompression(global::System.Net.DecompressionMethods p0);
void Reset();
}
/// <summary>
/// UNKNOWN is 3, above the three named tiers. Any ordering or range check by number therefore
/// places it after PROFESSIONAL_PLUS rather than before ACADEMIC.
/// </summary>
internal enum LicenseTier
{
ACADEMIC = 0,
PROFESSIONAL = 1,
PROFESSIONAL_PLUS = 2,
UNKNOWN = 3,
}
/// <summary>
/// Values are implicit, from 0 for Pending up to 7 for Overflow, so Pending is the default value.
/// Inserting or reordering members renumbers every member after the change, which changes any
/// stored or exchanged number.
/// </summary>
internal enum OperationStatus
{
Pending,
Completed,
Error,
TimedOut,
Cancelled,
Stall,
NoDevice,
Overflow,
}
/// <summary>
/// Single-method predicate over a log4net LoggingEvent that returns a bool for each event.
/// </summary>
internal interface ILogEventFilter
{
bool Accepts(global::log4net.Core.LoggingEvent p0);
}
/// <summary>
/// As a Flags enum, Itself is bit 0 (1) and Members is bit 1 (2), and WithMembers combines them
/// into 3. Default is an alias for Itself. An enum member may refer to another member declared
/// after it, and because both share the value 1, ToString may print either name.
/// </summary>
[global::System.Flags]
internal enum MemberScope
{
Default = Itself,
Itself = 1 << 0,
Members = 1 << 1,
WithMembers = Itself | Members
}
/// <summary>
/// Parameterless factory that returns object, so the concrete type of the result is fixed only by
/// the implementation.
/// </summary>
internal interface IValueProvider
{
object CreateValue();
}
/// <summary>
/// Members have implicit values counting from 0 in declaration order, with ChaseViewDistanceAdd as
/// 0 and ZoomOutFine last. The list is alphabetical, so adding a name in its sorted place shifts
/// the number of every member after it.
/// </summary>
internal enum SimControlAction
{
ChaseViewDistanceAdd,
ChaseViewDistanceSub,
ChaseViewNext,
ChaseViewPrev,
ChaseViewToggle,
EyepointBack,
EyepointDown,
EyepointForward,
EyepointLeft,
EyepointReset,
EyepointRight,
EyepointUp,
PanDown,
PanLeft,
PanLeftDown,
PanLeftUp,
PanReset,
PanResetCockpit,
PanRight,
PanRightDown,
PanRightUp,
PanTiltLeft,
PanTiltRight,
PanUp,
ViewCockpitForward,
ViewDown,
ViewForward,
ViewForwardLeft,
ViewForwardLeftUp,
ViewForwardRight,
ViewForwardRightUp,
ViewForwardUp,
ViewLeft,
ViewLeftUp,
ViewMode,
ViewModeRev,
ViewRear,
ViewRearLeft,
ViewRearLeftUp,
ViewRearRight,
ViewRearRightUp,
ViewRearUp,
ViewReset,
ViewRight,
ViewRightUp,
ViewUp,
ViewVirtualCockpitForward,
ZoomIn,
ZoomMinus,
ZoomOut,
ZoomOutFine,
}
/// <summary>
/// TryConvert reports success through its bool and hands the converted value out through the out
/// parameter. ConvertTo takes the target Type explicitly.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("simple-json", "1.0.0")]
internal interface IJsonConverter
{
bool TryConvert(object p0, out object p1);
object ConvertTo(object p0, global::System.Type p1);
}
/// <summary>
/// Without a StructLayout attribute a C# struct still defaults to sequential layout. Each of the
/// three byte channels ranges from 0 to 255.
/// </summary>
internal struct RgbColor
{
public byte Red;
public byte Green;
public byte Blue;
}
internal interface ICoordinates
{
double GetLatitude();
double GetLongitude();
}
internal interface IEntityNameResolver
{
string GetEntityName(global::BeldaLor.GlobalEntityId p0);
}
/// <summary>
/// ByValArray with SizeConst 27 embeds 27 CommandPacket values inline in the native layout instead
/// of a pointer. Reading the struct back from native memory yields an array of 27 elements.
/// </summary>
internal struct FixedEntryBlock
{
[global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 27)]
public CommandPacket[] Entries;
}
internal interface ISettingsSerializable
{
void LoadXml(global::System.Xml.Linq.XElement p0);
string[] GetItems();
void SetItems(string[] p0);
}
/// <summary>
/// Takes any number of arguments as an object array and returns object. Argument count and types
/// are therefore checked only by the target, not at compile time.
/// </summary>
internal delegate object DynamicInvoker<T0>(params object[] args);
/// <summary>
/// Follows the sender-plus-event-args shape of .NET event handlers.
/// </summary>
[global::System.Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
internal delegate void SchemaValidationEventHandler(object sender, SchemaValidationEventArgs e);
internal struct FileEntry
{
public string Name;
public string Path;
public byte Flags1;
public byte Flags2;
public int Index;
}
/// <summary>
/// Clause methods return IFluentNode, the base interface, so each step can continue the chain.
/// Build and BuildWithAlias return IMessageRelay instead and end it.
/// </summary>
internal interface IExtendedQueryBuilder : IFluentNode
{
IFluentNode Select(string p0);
IFluentNode From(string p0);
IFluentNode Where(string p0);
IFluentNode OrderBy(string p0);
IFluentNode GroupBy(string p0);
IFluentNode Join(string p0, string p1, string p2);
IFluentNode JoinWithFilter(string p0, string p1, string p2, string p3);
IFluentNode Having(string p0, string p1);
IMessageRelay Build(string p0);
IMessageRelay BuildWithAlias(string p0, string p1);
IFluentNode OrderByDescending(string p0, string p1);
IFluentNode ThenBy(string p0, string p1, string p2);
}
/// <summary>
/// Explicit values 0 to 3. Throw is 0 and is therefore the value when the field is left unset.
/// </summary>
internal enum ExtractConflictAction
{
Throw = 0,
OverwriteSilently = 1,
DoNotOverwrite = 2,
InvokeExtractProgressEvent = 3
}
/// <summary>
/// Three 4-byte uints packed back to back, 12 bytes in all, with FirstId at offset 0, SecondId at 4
/// and ThirdId at 8.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct ChannelIdSet
{
public uint FirstId;
public uint SecondId;
public uint ThirdId;
}
/// <summary>
/// Implicit values 0 to 4. AnyCpu comes first and is therefore the default value.
/// </summary>
internal enum TargetPlatform
{
AnyCpu,
X86,
X64,
Arm,
Arm64
}
/// <summary>
/// With Pack = 1, Attitude starts right after Position with no alignment gap, so its offset equals
/// the size of Position.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct ComponentPair
{
public AtcParamType Position;
public ValueUnion Attitude;
}
/// <summary>
/// Two uints, 8 bytes in all, with Second at offset 4.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct UIntPair
{
public uint First;
public uint Second;
}
/// <summary>
/// Values run 0 to 37 with no gaps, and the directional parking members N through NW take 2 to 9
/// going clockwise. Gates A to Z take 12 to 37, so a gate letter's zero-based position in the
/// alphabet is the value minus 12. For example, SIMCONNECT_PARKING_GATE_C is 14, and 14 − 12 = 2
/// gives C.
/// </summary>
internal enum SimObjectClass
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
/// <summary>
/// Each member is a distinct power of two, so options can be combined with bitwise OR; for example,
/// aoENABLED | aoINVERTED is 3. No member uses 64. Without [Flags], ToString of a combined value
/// prints the number rather than member names.
/// </summary>
internal enum AxisOptions
{
aoENABLED = 1,
aoINVERTED = 2,
aoINTERNAL_PLANNER = 4,
aoPOSITION_MODE = 8,
aoINVERTED_HOME = 16,
aoSOFT_LIMIT_ENABLED = 32,
aoENABLED_MASKED = 128
}
/// <summary>
/// Explicit values 0 to 4. NEVER is 0 and is therefore the default.
/// </summary>
internal enum UpdateMode3
{
NEVER = 0,
ONCE = 1,
VISUAL_FRAME = 2,
ON_SET = 3,
SECOND = 4,
}
/// <summary>
/// The only public type among these declarations. Include is 0 and is therefore the default.
/// </summary>
public enum MemberFilterMode
{
Include,
Ignore
}
/// <summary>
/// The in modifier makes T0 contravariant, matching IComparer's own contravariance. A provider for
/// a base type can be used where a provider for a derived type is expected.
/// </summary>
internal interface IComparerProvider<in T0>
{
global::System.Collections.Generic.IComparer<T0> Comparer
{
get ;
}
}
/// <summary>
/// Backed by byte, so the value occupies a single byte in a struct or buffer. 0 selects
/// MOTOR_PWM_FREQUENCY_20 and 1 selects MOTOR_PWM_FREQUENCY_5.
/// </summary>
internal enum MotorPwmFrequency : byte
{
MOTOR_PWM_FREQUENCY_20 = 0,
MOTOR_PWM_FREQUENCY_5 = 1
}
/// <summary>
/// Backed by uint, and every value has 0xf in its top four bits. The low bits count up by one in
/// declaration order with no gaps. LAST lies one past MenuAddSubItem64, so a new member placed
/// after MenuAddSubItem64 would share LAST's value unless LAST moves up.
/// </summary>
internal enum SimConnectCall : uint
{
/// <summary>
/// NULL is the base value, so subtracting 0xf0000000 from any member gives its position. For
/// example, OPEN gives 1 and LAST gives 0xc2, or 194.
/// </summary>
NULL = 0xf0000000,
OPEN = 0xf0000001,
CLOSE = 0xf0000002,
TEST = 0xf0000003,
MapClientEventToSimEvent = 0xf0000004, 
TransmitClientEvent = 0xf0000005,
SetSystemEventState = 0xf0000006,
AddClientEventToNotificationGroup = 0xf0000007,
RemoveClientEvent = 0xf0000008,
SetNotificationGroupPriority = 0xf0000009,
ClearNotificationGroup = 0xf000000a,
RequestNotificationGroup = 0xf000000b,
AddToDataDefinition = 0xf000000c,
ClearDataDefinition = 0xf000000d,
RequestDataOnSimObject = 0xf000000e,
RequestDataOnSimObjectType = 0xf000000f,
SetDataOnSimObject = 0xf0000010,
MapInputEventToClientEvent = 0xf0000011,
SetInputGroupPriority = 0xf0000012,
RemoveInputEvent = 0xf0000013,
ClearInputGroup = 0xf0000014,
SetInputGroupState = 0xf0000015,
RequestReservedKey = 0xf0000016,
SubscribeToSystemEvent = 0xf0000017,
UnsubscribeFromSystemEvent = 0xf0000018,
WeatherRequestInterpolatedObservation = 0xf0000019,
WeatherRequestObservationAtStation = 0xf000001a,
WeatherRequestObservationAtNearestStation = 0xf000001b,
WeatherCreateStation = 0xf000001c,
WeatherRemoveStation = 0xf000001d,
WeatherSetObservation = 0xf000001e,
WeatherSetModeServer = 0xf000001f,
WeatherSetModeTheme = 0xf0000020,
WeatherSetModeGlobal = 0xf0000021,
WeatherSetModeCustom = 0xf0000022,
WeatherSetDynamicUpdateRate = 0xf0000023,
WeatherRequestCloudState = 0xf0000024,
WeatherCreateThermal = 0xf0000025,
WeatherRemoveThermal = 0xf0000026,
AICreateParkedATCAircraft = 0xf0000027,
AICreateEnrouteATCAircraft = 0xf0000028,
AICreateNonATCAircraft = 0xf0000029,
AICreateSimulatedObject = 0xf000002a,
AIReleaseControl = 0xf000002b,
AIRemoveObject = 0xf000002c,
AISetAircraftFlightPlan = 0xf000002d,
ExecuteMissionAction = 0xf000002e,
CompleteCustomMissionAction = 0xf000002f,
CameraSetRelative6DOF = 0xf0000030,
MenuAddItem = 0xf0000031,
MenuDeleteItem = 0xf0000032,
MenuAddSubItem = 0xf0000033,
MenuDeleteSubItem = 0xf0000034,
RequestSystemState = 0xf0000035,
SetSystemState = 0xf0000036,
MapClientDataNameToID = 0xf0000037,
CreateClientData = 0xf0000038,
AddToClientDataDefinition = 0xf0000039,
ClearClientDataDefinition = 0xf000003a,
RequestClientData = 0xf000003b,
SetClientData = 0xf000003c,
FlightLoad = 0xf000003d,
FlightSave = 0xf000003e,
FlightPlanLoad = 0xf000003f,
Text = 0xf0000040,
SubscribeToFacilities = 0xf0000041,
UnsubscribeToFacilities = 0xf0000042,
RequestFacilitiesList = 0xf0000043,
ChangeVehicle = 0xf0000044,
SetCameraRenderSettings = 0xf0000045,
SendCameraCommand = 0xf0000046,
CreateObserver = 0xf0000047,
RequestObserverData = 0xf0000048,
MoveObserver = 0xf0000049,
RotateObserver = 0xf000004a,
SetObserverPosition = 0xf000004b,
SetObserverRotation = 0xf000004c,
SetObserverLookAt = 0xf000004d,
SetObserverFieldOfView = 0xf000004e,
SetObserverStepSize = 0xf000004f,
SetObserverFocalLength = 0xf0000050,
SetObserverFocusFixed = 0xf0000051,
SetObserverRegime = 0xf0000052,
SetObserverZoomLevels = 0xf0000053,
RequestGroundInfo = 0xf0000054,
RequestGroundInfoOnSimObject = 0xf0000055,
RegisterExternalSim = 0xf0000056,
UnregisterExternalSim = 0xf0000057,
RegisterExternalSecondarySim = 0xf0000058,
UnregisterExternalSecondarySim = 0xf0000059,
AttachExternalSecondarySimToSimObject = 0xf000005a,
DetachExternalSecondarySimFromSimObject = 0xf000005b,
AICreateObjectWithExternalSim = 0xf000005c,
ChangeVehicleWithExternalSim = 0xf000005d,
RequestSynchronousBlock = 0xf000005e,
SynchronousUnblock = 0xf000005f,
SetSynchronousTimeout = 0xf0000060,
SubscribeToSystemEventEx = 0xf0000061,
AttachObjectToSimObject = 0xf0000062,
AttachSimObjectToSimObject = 0xf0000063,
ReleaseSimObjectFromSimObject = 0xf0000064,
AISetGroundClamp = 0xf0000065,
SetCameraColorizationMode = 0xf0000066,
SetCameraSensorMode = 0xf0000067,
CreateEffect = 0xf0000068,
RemoveEffect = 0xf0000069,
AttachWeaponToObject = 0xf000006a,
ClearWeapons = 0xf000006b,
CreateCameraDefinition = 0xf000006c,
CreateCameraInstance = 0xf000006d,
DeleteCameraInstance = 0xf000006e,
SetCameraHorizontalFov = 0xf000006f,
SetCameraVerticalFov = 0xf0000070,
SetCameraFov = 0xf0000071,
CameraSetRelative6DofByName = 0xf0000072,
SetMainCameraSensorMode = 0xf0000073,
SetMainCameraHorizontalFov = 0xf0000074,
SetMainCameraVerticalFov = 0xf0000075,
SetMainCameraFov = 0xf0000076,
CameraZoomIn = 0xf0000077,
CameraZoomOut = 0xf0000078,
MainCameraZoomIn = 0xf0000079,
MainCameraZoomOut = 0xf000007a,
OpenView = 0xf000007b,
CloseView = 0xf000007c,
UndockView = 0xf000007d,
DockView = 0xf000007e,
SetCameraWindowPosition = 0xf000007f,
SetCameraWindowSize = 0xf0000080,
ChangeView = 0xf0000081,
AddPostProcess = 0xf0000082,
AddPostProcessMainCamera = 0xf0000083,
RemovePostProcess = 0xf0000084,
RemovePostProcessMainCamera = 0xf0000085,
CameraSmoothRelative6DOF = 0xf0000086,
CameraSmoothRelative6DofByName = 0xf0000087,
CameraPanToView = 0xf0000088,
MainCameraPanToView = 0xf0000089,
AICreateSimulatedObjectEx = 0xf000008a,
AIReleaseControlEx = 0xf000008b,
ReportWeaponDamage = 0xf000008c,
RequestVersion = 0xf000008d,
RequestSceneryComplexity = 0xf000008e,
RequestShadowFlags = 0xf000008f,
ObserverTrackEntityOn = 0xf0000090,
ObserverTrackEntityOff = 0xf0000091,
ObserverAttachToEntityOn = 0xf0000092,
ObserverAttachToEntityOff = 0xf0000093,
SetObserverLookAtEx = 0xf0000094,
RequestCameraFov = 0xf0000095,
RequestCameraRelative6DOF = 0xf0000096,
RequestCameraRelative6DofByName = 0xf0000097,
RequestCameraSensorMode = 0xf0000098,
RequestCameraWindowPosition = 0xf0000099,
RequestCameraWindowSize = 0xf000009a,
RequestMainCameraFov = 0xf000009b,
RequestMainCameraSensorMode = 0xf000009c,
RequestGoalDataByGUID = 0xf000009d,
RequestGoalDataByIndex = 0xf000009e,
ResolveGoal = 0xf000009f,
RequestGoalCount = 0xf00000a0,
RequestMissionObjectiveCount = 0xf00000a1,
RequestMissionObjectiveDataByGUID = 0xf00000a2,
RequestMissionObjectiveDataByIndex = 0xf00000a3,
RequestFlightSegmentCount = 0xf00000a4,
RequestFlightSegmentDataByGUID = 0xf00000a5,
RequestFlightSegmentDataByIndex = 0xf00000a6,
RequestFlightSegmentRangeData = 0xf00000a7,
RequestChildGoalDataByIndex = 0xf00000a8,
GenerateFlightAnalysisDiagrams = 0xf00000a9,
RequestLandingTriggerCount = 0xf00000aa,
RequestLandingTriggerLandingInfoCount = 0xf00000ab,
RequestLandingTriggerLandingInfoByIndex = 0xf00000ac,
RequestSessionDuration = 0xf00000ad,
RequestAttachPointData = 0xf00000ae,
PlaybackRecording = 0xf00000af,
StartRecorder = 0xf00000b0,
StopRecorderAndSaveRecording = 0xf00000b1,
RequestRecordingInfo = 0xf00000b2,
RequestBookmarkInfo = 0xf00000b3,
ObserverTrackLocationOn = 0xf00000b4,
ObserverTrackLocationOff = 0xf00000b5,
SetObserverSceneryOrigin = 0xf00000b6,
RequestTrafficSettings = 0xf00000b7,
SetTrafficSettings = 0xf00000b8,
RequestJoystickDeviceInfo = 0xf00000b9,
RequestMobileSceneryInRadius = 0xf00000ba,
RequestMobileSceneryDataByID = 0xf00000bb,
CaptureImage = 0xf00000bc,
BeginVideoStream = 0xf00000bd,
EndVideoStream = 0xf00000be,
TransmitClientEvent64 = 0xf00000bf,
MenuAddItem64 = 0xf00000c0,
MenuAddSubItem64 = 0xf00000c1,
LAST = 0xf00000c2,
}
/// <summary>
/// A one-field record of 4 bytes. The attribute supplies a name string and a unit string, and the
/// value is held as a 32-bit int rather than a C# bool.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct AttitudeFreezeSwitch
{
[SimVar("IS ATTITUDE FREEZE ON", "Bool")]
public int Value;
}
/// <summary>
/// Each named flag is its own bit, from 1 up to 64. AllFlags also ORs in NoFlags, which adds
/// nothing, so AllFlags is 127. As another example, Primary | Tertiary is 5.
/// </summary>
[global::System.Flags]
internal enum CategoryFlags
{
NoFlags = 0,
Primary = 1,
Secondary = 2,
Tertiary = 4,
Quaternary = 8,
Quinary = 16,
Senary = 32,
Septenary = 64,
AllFlags = NoFlags | Primary | Secondary | Tertiary | Quaternary | Quinary | Senary | Septenary,
}
}
