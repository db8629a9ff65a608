/*
 * Declares shared data shapes for the interop layer: a union of overlapping fields for
 * reinterpreting up to 16 raw bytes, packed structs whose field order fixes their binary layout,
 * command and event code enums, constant tables and interface contracts. There is no executable
 * logic. The meaning lies in enum values, field offsets and layout attributes, so reordering
 * members or changing a value changes the numbers every user of these types reads and writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
namespace FlightSimInterop;
/// <summary>
/// Every field is pinned to an explicit byte offset inside one 16-byte block, so all the typed
/// views share the same storage and writing one field changes the others. For example, setting
/// UInt0 = 0x01020304 on a little-endian machine makes Byte0 read 0x04 and Byte3 read 0x01, and
/// UShort0 read 0x0304.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct ValueUnion
{
	[FieldOffset(0)]
	internal byte Byte0;
	[FieldOffset(1)]
	internal byte Byte1;
	[FieldOffset(2)]
	internal byte Byte2;
	[FieldOffset(3)]
	internal byte Byte3;
	[FieldOffset(4)]
	internal byte Byte4;
	[FieldOffset(5)]
	internal byte Byte5;
	[FieldOffset(6)]
	internal byte Byte6;
	[FieldOffset(7)]
	internal byte Byte7;
	[FieldOffset(8)]
	internal byte Byte8;
	[FieldOffset(9)]
	internal byte Byte9;
	[FieldOffset(10)]
	internal byte Byte10;
	[FieldOffset(11)]
	internal byte Byte11;
	[FieldOffset(12)]
	internal byte Byte12;
	[FieldOffset(13)]
	internal byte Byte13;
	[FieldOffset(14)]
	internal byte Byte14;
	[FieldOffset(15)]
	internal byte Byte15;
	/// <summary>
	/// The signed byte views overlay the unsigned ones one for one. Storing Byte0 = 0xFF makes
	/// SByte0 read -1, because only the interpretation of the bits changes.
	/// </summary>
	[FieldOffset(0)]
	internal sbyte SByte0;
	[FieldOffset(1)]
	internal sbyte SByte1;
	[FieldOffset(2)]
	internal sbyte SByte2;
	[FieldOffset(3)]
	internal sbyte SByte3;
	[FieldOffset(4)]
	internal sbyte SByte4;
	[FieldOffset(5)]
	internal sbyte SByte5;
	[FieldOffset(6)]
	internal sbyte SByte6;
	[FieldOffset(7)]
	internal sbyte SByte7;
	[FieldOffset(8)]
	internal sbyte SByte8;
	[FieldOffset(9)]
	internal sbyte SByte9;
	[FieldOffset(10)]
	internal sbyte SByte10;
	[FieldOffset(11)]
	internal sbyte SByte11;
	[FieldOffset(12)]
	internal sbyte SByte12;
	[FieldOffset(13)]
	internal sbyte SByte13;
	[FieldOffset(14)]
	internal sbyte SByte14;
	[FieldOffset(15)]
	internal sbyte SByte15;
	/// <summary>
	/// Two-byte views sit at even offsets, so UShortN and ShortN cover ByteN*2 and ByteN*2+1. For
	/// example, UShort1 spans Byte2 and Byte3.
	/// </summary>
	[FieldOffset(0)]
	internal ushort UShort0;
	[FieldOffset(2)]
	internal ushort UShort1;
	[FieldOffset(4)]
	internal ushort UShort2;
	[FieldOffset(6)]
	internal ushort UShort3;
	[FieldOffset(8)]
	internal ushort UShort4;
	[FieldOffset(10)]
	internal ushort UShort5;
	[FieldOffset(12)]
	internal ushort UShort6;
	[FieldOffset(14)]
	internal ushort UShort7;
	[FieldOffset(0)]
	internal short Short0;
	[FieldOffset(2)]
	internal short Short1;
	[FieldOffset(4)]
	internal short Short2;
	[FieldOffset(6)]
	internal short Short3;
	[FieldOffset(8)]
	internal short Short4;
	[FieldOffset(10)]
	internal short Short5;
	[FieldOffset(12)]
	internal short Short6;
	[FieldOffset(14)]
	internal short Short7;
	[FieldOffset(0)]
	internal uint UInt0;
	[FieldOffset(4)]
	internal uint UInt1;
	[FieldOffset(8)]
	internal uint UInt2;
	[FieldOffset(12)]
	internal uint UInt3;
	[FieldOffset(0)]
	internal int Int0;
	[FieldOffset(4)]
	internal int Int1;
	[FieldOffset(8)]
	internal int Int2;
	[FieldOffset(12)]
	internal int Int3;
	[FieldOffset(0)]
	internal ulong ULong0;
	[FieldOffset(8)]
	internal ulong ULong1;
	[FieldOffset(0)]
	internal long Long0;
	[FieldOffset(8)]
	internal long Long1;
	/// <summary>
	/// Float views share bytes with the same-index int and uint views. Writing Float0 = 1.0f leaves
	/// UInt0 holding the IEEE 754 bit pattern 0x3F800000.
	/// </summary>
	[FieldOffset(0)]
	internal float Float0;
	[FieldOffset(4)]
	internal float Float1;
	[FieldOffset(8)]
	internal float Float2;
	[FieldOffset(12)]
	internal float Float3;
	/// <summary>
	/// Double0 covers bytes 0 to 7, which are the same bytes as Float0 and Float1, ULong0 and
	/// Long0. Double1 covers bytes 8 to 15.
	/// </summary>
	[FieldOffset(0)]
	internal double Double0;
	[FieldOffset(8)]
	internal double Double1;
}
/// <summary>
/// Members take the implicit values 0 to 4, so a zero-initialized field reads as None.
/// </summary>
internal enum ZipEncryption
{
	None,
	PkzipWeak,
	WinZipAes128,
	WinZipAes256,
	Unsupported
}
internal interface IAudioEmitter : IDisposable, ISimulatorLink
{
	void SetEmitterPosition(float x, float y, int index);
}
/// <summary>
/// Reversed, Append and Tail return an IChainList&lt;T&gt; instead of void, so callers must keep
/// the returned list rather than rely on the receiver changing.
/// </summary>
internal interface IChainList<T> : IEnumerable<T>, IEnumerable
{
	IChainList<T> Reversed();

	T First();

	IChainList<T> Append(T item);

	IChainList<T> Tail();
}
/// <summary>
/// The in modifier makes the interface contravariant, so an IEqualityProvider&lt;object&gt; can be
/// passed where an IEqualityProvider&lt;string&gt; is expected.
/// </summary>
internal interface IEqualityProvider<in T>
{
	IEqualityComparer<T> Comparer { get; }
}
internal interface IMessageHandler2 : IHandlerChain
{
	void Handle(IHandlerChain next);

	string Transform(string value);
}
public enum ReadBehavior
{
	Default,
	ReadAhead,
	Ignore
}
internal enum ClipShape
{
	None,
	Rectangle,
	Path
}
internal enum ConnectionProtocol
{
	/// <summary>
	/// Auto and Pipe are both 1 and so are the same value. Parsing either name yields 1, equality
	/// checks cannot tell them apart, and formatting the value may print either name.
	/// </summary>
	Auto = 1,
	Pipe = 1,
	IPv4 = 2,
	IPv6 = 23
}
internal enum NavigationMode
{
	NONE,
	OWNNAV,
	VECTORS_ROUTE,
	VECTORS_INTERCEPT_LEFT,
	VECTORS_INTERCEPT_RIGHT
}
[Flags]
public enum ContainerKinds
{
	None = 0x0,
	Objects = 0x1,
	Arrays = 0x2,
	All = 0x3
}
internal struct IntPair
{
	public int First;
	public int Second;
}
/// <summary>
/// Calling Write with one DataEntry binds to the single-entry overload. The params overload is
/// chosen for zero entries, two or more, or an explicit array.
/// </summary>
internal interface IEntryWriter
{
	void Write(DataEntry entry);

	void Write(params DataEntry[] entries);
}
[Flags]
internal enum MasterMode
{
	MASTER = 1
}
/// <summary>
/// Plain caps take 0 to 3 and anchor caps start at 0x10, so NoAnchor through ArrowAnchor are 0x10
/// to 0x14. Masking with AnchorMask (0xF0) separates the two groups: RoundAnchor 0x12 &amp; 0xF0 =
/// 0x10, while Round 2 &amp; 0xF0 = 0. Custom 0xFF also yields a non-zero mask.
/// </summary>
internal enum LineCapKind
{
	Flat,
	Square,
	Round,
	Triangle,
	NoAnchor = 0x10,
	SquareAnchor,
	RoundAnchor,
	DiamondAnchor,
	ArrowAnchor,
	AnchorMask = 0xF0,
	Custom = 0xFF
}
internal interface IXmlConfigurable
{
	System.Xml.Linq.XElement Transform(System.Xml.Linq.XElement element);

	IEnumerable<System.Xml.Linq.XElement> GetElements();
}
internal interface ITextCodec
{
	string Encode(string text);

	string Decode(string text);
}
/// <summary>
/// None is 0, so an uninitialized status field reads as None rather than Completed.
/// </summary>
internal enum OperationStatus
{
	None,
	Completed,
	Error,
	TimedOut,
	Aborted
}
/// <summary>
/// AIRPLANE is set to 2, the same value as AIRCRAFT, and the later members continue from there:
/// HELICOPTER is 3, BOAT 4, GROUND 5 and WEAPON 6. AIRCRAFT and AIRPLANE cannot be told apart at
/// run time.
/// </summary>
internal enum VehicleCategory
{
	USER,
	ALL,
	AIRCRAFT,
	AIRPLANE = 2,
	HELICOPTER,
	BOAT,
	GROUND,
	WEAPON
}
internal enum NavaidType
{
	VOR,
	ADF,
	Locator,
	ILS
}
/// <summary>
/// The result codes are non-negative for success-type outcomes (0, 1, 2) and negative for errors
/// (-2, -3, -5). A caller can therefore treat any value below zero as failure.
/// </summary>
internal static class CompressionCodes
{
	public const int MaxWindowBits = 15;

	public const int DefaultWindowBits = 15;

	public const int ResultOk = 0;

	public const int ResultStreamEnd = 1;

	public const int ResultNeedDict = 2;

	public const int ResultStreamError = -2;

	public const int ResultDataError = -3;

	public const int ResultBufferError = -5;

	public const int MaxPageSize = 16384;

	public const int BufferSize = 1024;
}
[Flags]
internal enum BlockMode
{
	DEFAULT = 0,
	BLOCK = 1
}
internal enum CompressionStrategy
{
	Default,
	Filtered,
	HuffmanOnly
}
/// <summary>
/// Pack = 1 removes padding, so each field's offset is the sum of the sizes before it. The six
/// doubles fill bytes 0 to 47, SimOnGround sits at 48 and IndicatedAirspeed at 52, for 56 bytes in
/// total. Reordering fields or changing a type moves every later offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PlaneState2
{
	[Unit("Plane Latitude", "degrees")]
	public double PlaneLatitude;
	[Unit("Plane Longitude", "degrees")]
	public double PlaneLongitude;
	[Unit("Plane Altitude", "feet")]
	public double PlaneAltitude;
	[Unit("Plane Pitch Degrees", "degrees")]
	public double PlanePitch;
	[Unit("Plane Bank Degrees", "degrees")]
	public double PlaneBank;
	[Unit("Plane heading Degrees magnetic", "degrees")]
	public double PlaneHeadingMagnetic;
	[Unit("Sim on ground", "bool")]
	public uint SimOnGround;
	[Unit("Airspeed indicated", "knots")]
	public uint IndicatedAirspeed;
}
internal interface ILogFormatter
{
	void Format(System.IO.TextWriter writer, log4net.Core.LoggingEvent loggingEvent);
}
internal enum TimeZoneKind
{
	Unspecified,
	Utc,
	LocalWestOfUtc,
	LocalEastOfUtc
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct AirspeedData
{
	[Unit("Airspeed indicated", "knots")]
	public double IndicatedAirspeed;
}
internal interface IResourceLoader
{
	T Load<T>(string name);

	string LoadString(string name);
}
internal enum DashKind
{
	Solid,
	Dash,
	Dot,
	DashDot,
	DashDotDot,
	Custom
}
/// <summary>
/// Uses the default sequential layout: two ints and then four shorts, which makes 16 bytes with no
/// padding needed.
/// </summary>
internal struct RecordHeader3
{
	public int FirstValue;
	public int SecondValue;
	public short ThirdValue;
	public short FourthValue;
	public short FifthValue;
	public short SixthValue;
}
internal interface IResourceTextProvider : IStringConverter, IValueResolver
{
	string GetText(ResourceKey key);
}
[Flags]
internal enum ChangeFlags2
{
	DEFAULT = 0,
	CHANGED = 1,
	TAGGED = 2
}
/// <summary>
/// COUNT follows the four real members and so equals 4, which makes it usable as a loop bound or
/// array length. Inserting a member before COUNT raises it.
/// </summary>
internal enum FacilityListType
{
	AIRPORT,
	WAYPOINT,
	NDB,
	VOR,
	COUNT
}
internal interface IAttributeProvider
{
	IList<Attribute> GetAttributes(bool inherit);

	IList<Attribute> GetAttributes(Type attributeType, bool inherit);
}
internal delegate ILogWriter LoggerFactory(ILogSink logger);
/// <summary>
/// This matches FacilityListType except that TACAN is added, which pushes COUNT to 5.
/// </summary>
internal enum NavFacilityType
{
	AIRPORT,
	WAYPOINT,
	NDB,
	VOR,
	TACAN,
	COUNT
}
[Flags]
internal enum TagFlags
{
	DEFAULT = 0,
	TAGGED = 1
}
/// <summary>
/// All fields are single bytes or byte arrays. The unmanaged form is therefore 4 + 16 + 16 + 2 = 38
/// bytes, with Tag at offset 36 and Checksum at offset 37.
/// </summary>
internal struct GuidBlock
{
	public byte Kind;
	public byte Status;
	public byte Reserved0;
	public byte Reserved1;
	/// <summary>
	/// ByValArray with SizeConst = 16 embeds the array inline as 16 bytes instead of as a pointer,
	/// so the managed array is expected to hold 16 elements when marshaled.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public byte[] Bytes;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public byte[] Extra;
	public byte Tag;
	public byte Checksum;
}
internal interface IHardwareModule
{
	string ModuleName { get; }

	string DisplayName { get; }

	string ConfigSection { get; }

	IIndicatorPanel createImplementor(int instance);

	void loadConfig(System.Xml.Linq.XElement element);

	IEnumerable<System.Xml.Linq.XElement> createConfig();

	bool updateFromControls();

	System.Windows.Forms.Control[] getControls(int instance);

	FsuipcValueType needGateSelector(CyvoTor.HardwareEntry entry);

	bool IsElementCompatible(CyvoTor.HardwareAddress address, CyvoTor.IOElementType elementType);

	bool IsAddressUsed(CyvoTor.HardwareAddress address);

	string FormatAddress(bool isInput, int index, CyvoTor.IOElementType elementType);

	IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool isInput, CyvoTor.IOElementType elementType);

	void Reset();
}
internal delegate void EntryHandler(string entryName, Stream stream);
/// <summary>
/// NULL is pinned at 0xF0000000 and each later member is one higher, so OPEN is 0xF0000001 and
/// CLOSE is 0xF0000002. Inserting or removing a member shifts the value of every member after it.
/// </summary>
internal enum SimCommand : uint
{
	NULL = 0xF0000000u,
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
	WeatherRequestInterpolatedStations,
	SceneryCreateObject,
	SceneryRemoveObject,
	SceneryMoveObject,
	SceneryDetectObject,
	CameraGetCurrentView,
	Draw3DLines,
	Draw3DText,
	CameraSetCurrentView,
	CameraRemove,
	VoiceCreate,
	QueueWaveOnVoice,
	QueueWaveDataOnVoice,
	PlayVoice,
	StopVoice,
	SetVoiceLooping,
	SetVoiceVolume,
	SetVoiceVolumeMax,
	SetVoiceVolumeMin,
	SetVoicePitch,
	SetVoicePosition,
	SetVoiceVelocity,
	SetVoiceConeOrientation,
	SetVoiceConeAngles,
	SetVoiceConeOuterVol,
	SetVoiceFlush,
	VoiceDestroy,
	GetVoiceVolume,
	GetVoicePitch,
	GetVoiceTimeRemaining,
	ATCSubscribeToMessages,
	ATCUnsubscribeToMessages,
	ATCSendTextMessage,
	ATCSendVoiceMessage,
	ATCRequestAgentList,
	ATCChooseMenuItem,
	ATCRegisterAgent,
	ATCUnregisterAgent,
	ATCGetCurrentClearance,
	/// <summary>
	/// LAST is one past the final command and can serve as an exclusive upper bound when
	/// range-checking a value.
	/// </summary>
	LAST
}
internal enum ViewReference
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
/// <summary>
/// These are raw numeric constants. The first four are uint and the rest are int or ushort, so
/// comparisons against a value of a different type need a cast.
/// </summary>
internal static class ZipSignatures
{
	public const uint FirstSignature = 808471376u;

	public const uint SecondSignature = 101075792u;

	public const uint ThirdSignature = 117853008u;

	public const uint FourthSignature = 101010256u;

	public const int PrimaryCode = 67324752;

	public const int SecondaryCode = 134695760;

	public const int TertiaryCode = 134695760;

	public const int QuaternaryCode = 33639248;

	public const int SmallLimit = 192;

	public const int ByteLimit = 128;

	/// <summary>
	/// The three ushort values are consecutive, each one higher than the last.
	/// </summary>
	public const ushort FirstPort = 26126;

	public const ushort SecondPort = 26127;

	public const ushort ThirdPort = 26128;
}
internal enum RouteType
{
	Rte
}
[Flags]
internal enum ObjectEvents
{
	CREATE = 1,
	DESTROY = 2,
	SIMULATE = 4,
	LOCATION_CHANGED = 8,
	EVENT = 0x10
}
[Flags]
internal enum DataChangeFlags
{
	DEFAULT = 0,
	CHANGED = 1,
	TAGGED = 2
}
