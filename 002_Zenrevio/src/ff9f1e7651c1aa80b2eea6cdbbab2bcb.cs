/*
 * Declares shared contracts with no executable logic: interfaces that other code implements, enums
 * and constant tables used as agreed values, and fixed-layout structs for byte-level interop. The
 * structs marked Sequential with Pack = 1 keep their fields in declaration order with no padding,
 * so their memory layout matches a byte stream field for field. The interfaces only define
 * signatures, so behaviour, threading and error handling are left to whichever classes implement
 * them.
 */
using System;
using System.Drawing;

using AlteLin;

/// <summary>
/// Reads and writes parameters as raw uint values, keyed by Pololu.Jrk.jrkParameter; any scaling or
/// range checking belongs to the implementer.
/// </summary>
internal interface IJrkController
{
	void SetParameter(Pololu.Jrk.jrkParameter p0, uint p1);
	uint GetParameter(Pololu.Jrk.jrkParameter p0);
}

/// <summary>
/// Neither member sets a value, so Encrypt is 0 and Decrypt is 1; a default-initialised field of
/// this type therefore means Encrypt.
/// </summary>
internal enum CipherDirection
{
	Encrypt,
	Decrypt
}

internal interface ITextCipher
{
	string Encrypt(string p0);
	string Decrypt(string p0);
}

/// <summary>
/// Lets callers say how a LogSink is built from a given ILogSink2, so the code that needs a sink
/// does not construct it itself.
/// </summary>
internal delegate LogSink LogSinkFactory(ILogSink2 logger);

/// <summary>
/// With Pack = 1 and four byte fields, the struct is exactly 4 bytes, and FirstByte through
/// FourthByte appear in memory in that order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct PacketHeader
{
	public byte FirstByte;
	public byte SecondByte;
	public byte ThirdByte;
	public byte FourthByte;
}

/// <summary>
/// These values are used exactly as written. HeaderSizeB and HeaderSizeC are equal, ChunkLimit
/// (128) is smaller than BufferLimit (192), and the three ports run consecutively from 26126 to
/// 26128.
/// </summary>
internal static class ProtocolConstants
{
	public const uint SignatureA = 808471376u;
	public const uint SignatureB = 101075792u;
	public const uint SignatureC = 117853008u;
	public const uint SignatureD = 101010256u;
	public const int HeaderSizeA = 67324752;
	public const int HeaderSizeB = 134695760;
	public const int HeaderSizeC = 134695760;
	public const int HeaderSizeD = 33639248;
	public const int BufferLimit = 192;
	public const int ChunkLimit = 128;
	public const ushort PortA = 26126;
	public const ushort PortB = 26127;
	public const ushort PortC = 26128;
}

/// <summary>
/// None is 0, so a status field that was never assigned reads as None rather than any outcome.
/// </summary>
internal enum RequestStatus
{
	None = 0,
	Completed = 1,
	Error = 2,
	TimedOut = 3,
	Aborted = 4
}

/// <summary>
/// Extends IDisposable, so an implementation can be released through a using block. CreateSurface
/// returns another IDrawingContext, and the last two DrawImage overloads accept such a context as
/// their source.
/// </summary>
public interface IDrawingContext : IDisposable
{
	void SetBrush(GraphicsState p0);
	void FillRectangle(SampleSource p0, float p1, float p2, float p3, float p4, float p5, float p6);
	void DrawPolygon(SampleSource p0, PathPoint[] p1, float p2);
	void DrawLine(SampleSource p0, float p1, float p2, float p3, float p4);
	void DrawImage(TextureHandle p0, Rectangle p1, int p2, int p3, int p4, int p5, CoordinateUnit p6, float p7);
	void DrawImage(TextureHandle p0, Rectangle p1, RectangleF p2, CoordinateUnit p3);
	void DrawImage(TextureHandle p0, float p1, float p2);
	void DrawImage(TextureHandle p0, float p1, float p2, float p3);
	void DrawImage(TextureHandle p0, int p1, int p2, int p3, int p4);
	void DrawImage(TextureHandle p0, Rectangle p1, float p2, float p3, float p4, float p5, CoordinateUnit p6);
	void DrawImage(TextureHandle p0, RectangleF p1, RectangleF p2, CoordinateUnit p3);
	void FillEllipse(SampleSource p0, float p1, float p2, float p3, float p4);
	void FillPolygon(SampleSource p0, PathPoint[] p1);
	void FillPath(SampleSource p0, _Q5ukjG20T9eGdIARTS0FyNQLnUB p1);
	void DrawCurve(SampleSource p0, PathPoint[] p1);
	void DrawEllipse(SampleSource p0, float p1, float p2, float p3, float p4);
	/// <summary>
	/// The default false for the last argument is copied into each call site when it is compiled,
	/// so changing it here affects only callers compiled afterwards.
	/// </summary>
	void DrawText(string p0, SelectorState p1, TextLayout p2, RectangleF p3, TextFormat p4, bool p5 = false);
	void FillRegionBox(TextLayout p0, float p1, float p2, float p3, float p4);
	void FillRegion(TextLayout p0, _Q5ukjG20T9eGdIARTS0FyNQLnUB p1);
	void DrawArc(TextLayout p0, float p1, float p2, float p3, float p4, float p5, float p6);
	void DrawPolyline(TextLayout p0, PathPoint[] p1);
	void DrawRectangle(TextLayout p0, float p1, float p2, float p3, float p4);
	bool IsVisible(float p0, float p1, float p2, float p3);
	TextMetrics MeasureText(string p0, SelectorState p1, TextFormat p2);
	void BeginFrame();
	void EndFrame();
	void SetTransform(SavedState p0);
	void Rotate(float p0);
	SavedState GetTransform();
	void Translate(float p0, float p1);
	void ClipToRectangle(Rectangle p0, SetOperation p1);
	void ClipToRectangle(RectangleF p0, SetOperation p1);
	void ClipToPath(_Q5ukjG20T9eGdIARTS0FyNQLnUB p0, SetOperation p1);
	void Scale(float p0, float p1);
	float GetFontHeight(SelectorState p0);
	RectangleF MeasureString(string p0, SelectorState p1, RectangleF p2, TextFormat p3);
	void SetClipRectangle(Rectangle p0);
	void Save();
	void Restore();
	void Flush();
	TextureHandle CreateFromBitmap(Bitmap p0);
	void ReleaseImage(TextureHandle p0);
	void DrawImage(IDrawingContext p0, float p1, float p2, float p3, float p4, float p5, float p6, float p7, float p8, CoordinateUnit p9, float p10);
	void DrawImage(IDrawingContext p0, float p1, float p2);
	IDrawingContext CreateSurface(int p0, int p1);
	bool IsSurfaceValid(IDrawingContext p0);
}

/// <summary>
/// Has a single member whose value is 8.
/// </summary>
internal enum SchemaVersion
{
	version = 8
}

/// <summary>
/// Chain takes an IChainable and returns one, so calls can be strung together as
/// a.Chain(b).Chain(c).
/// </summary>
internal interface IChainable
{
	IChainable Chain(IChainable p0);
}

/// <summary>
/// Only NULL has an explicit value; each later member is one more than the one before it. For
/// example, OPEN is 0xF0000001 and CLOSE is 0xF0000002. Inserting or reordering a member shifts
/// every value after it, which breaks any stored or transmitted numbers. LAST comes after all the
/// others.
/// </summary>
internal enum SimEventId : uint
{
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
	LAST
}

/// <summary>
/// DEFAULT is 0, and for any value HasFlag(DEFAULT) returns true. Test for blocking with
/// HasFlag(BLOCK) or a bitwise and with BLOCK.
/// </summary>
[Flags]
internal enum BlockingMode
{
	DEFAULT = 0,
	BLOCK = 1
}

/// <summary>
/// BufferSize is exactly 16 times ChunkSize (16 × 1024 = 16384). The three result codes are
/// negative, so they can be told apart from counts that are zero or above.
/// </summary>
internal static class ZlibConstants
{
	public const int WindowBits = 15;
	public const int MemoryLevel = 15;
	public const int StrategyDefault = 0;
	public const int StrategyFiltered = 1;
	public const int StrategyHuffman = 2;
	public const int ResultStreamError = -2;
	public const int ResultDataError = -3;
	public const int ResultBufferError = -5;
	public const int BufferSize = 16384;
	public const int ChunkSize = 1024;
}

internal enum ConnectionKind
{
	USBDevice,
	NetworkDevice
}

internal interface IRunnable
{
	bool IsReady();
	void Reset();
}

internal enum WaypointKind
{
	GOAL,
	MISSION_OBJECTIVE,
	FLIGHT_SEGMENT,
	LANDING_TRIGGER
}

/// <summary>
/// Marked Obsolete, so every use of this enum is flagged when the code is built. Its members take
/// the implicit values 0, 1 and 2.
/// </summary>
[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
internal enum SerializationTypeHandling
{
	None,
	UseTypeName,
	UseAssemblyQualifiedName
}

/// <summary>
/// One overload returns attributes without filtering, and the other takes a Type to filter by; the
/// bool argument is passed through in both.
/// </summary>
internal interface IAttributeProvider
{
	System.Collections.Generic.IList<Attribute> GetAttributes(bool p0);
	System.Collections.Generic.IList<Attribute> GetAttributes(Type p0, bool p1);
}

/// <summary>
/// Both methods take a Quantity and two doubles and return a double; Factor is read-only here.
/// </summary>
public interface IInterpolationModel
{
	double Interpolate(Quantity p0, double p1, double p2);
	double Extrapolate(Quantity p0, double p1, double p2);
	double Factor { get; }
}

/// <summary>
/// Every value is set explicitly, from New = 0 to Ack = 4, so reordering the members does not
/// change stored numbers.
/// </summary>
public enum MessageStatus
{
	New = 0,
	Viewed = 1,
	Sent = 2,
	Open = 3,
	Ack = 4
}

/// <summary>
/// Each member is a distinct bit from 0x1 to 0x80, so the whole set fits in one byte and members
/// combine with |. For example, aoSWITCH_LIMIT_N | aoSWITCH_HOME is 0x5. The enum has no [Flags]
/// attribute, so ToString on such a combination prints the number "5" rather than the names.
/// </summary>
internal enum SwitchFlags
{
	aoSWITCH_LIMIT_N = 0x1,
	aoSWITCH_LIMIT_P = 0x2,
	aoSWITCH_HOME = 0x4,
	aoSWITCH_COMBINED_LN_H = 0x8,
	aoSWITCH_COMBINED_LP_H = 0x10,
	aoSWITCH_INVERT_LIMIT_N = 0x20,
	aoSWITCH_INVERT_LIMIT_P = 0x40,
	aoSWITCH_INVERT_HOME = 0x80
}

internal enum ChecksumKind
{
	Primary,
	Secondary,
	Tertiary
}

internal struct IntSize
{
	public int Width;
	public int Height;
}

/// <summary>
/// The values are explicit: BEGIN = 0, IF = 1, ELSE = 2.
/// </summary>
internal enum ConditionalBlockKind
{
	BEGIN = 0,
	IF = 1,
	ELSE = 2
}

public enum ProfileKind
{
	GENERIC_V2,
	AWS,
	RDOnly
}

internal enum AltitudeUnit
{
	METERS,
	FEET
}

/// <summary>
/// Unspecified is 0, so a default-initialised value carries no time-zone meaning.
/// </summary>
internal enum TimeKind
{
	Unspecified = 0,
	Utc = 1,
	LocalWestOfUtc = 2,
	LocalEastOfUtc = 3
}

/// <summary>
/// No StructLayout is given, so the default sequential layout applies. The three ByValArray fields
/// are marshaled inline as 100, 10 and 4 bytes; adding the two flag bytes gives 116 bytes, and
/// there is no padding because every element is one byte.
/// </summary>
internal struct NameBlock
{
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 100)]
	public byte[] NameBytes;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
	public byte[] CodeBytes;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
	public byte[] CountBytes;
	public byte FlagA;
	public byte FlagB;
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

/// <summary>
/// Latitude and longitude represented in decimal degrees format.
/// Altitude represented in feet.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct AircraftState2
{
	/// <summary>
	/// Latitude of the aircraft in decimal degrees.
	/// </summary>
	[StationName("Plane Latitude", "degrees")]
	public double Latitude;

	/// <summary>
	/// Longitude of the aircraft in decimal degrees.
	/// </summary>
	[StationName("Plane Longitude", "degrees")]
	public double Longitude;

	/// <summary>
	/// Altitude of the aircraft. This value is set in feet. eg. 500.
	/// </summary>
	[StationName("Plane Altitude", "feet")]
	public double AltitudeFeet;

	/// <summary>
	/// Pitch of the aircraft. This value is in degrees. eg. 20
	/// </summary>
	[StationName("Plane Pitch Degrees", "degrees")]
	public double PitchDegrees;

	/// <summary>
	/// Bank of the aircraft. This value is in degrees. eg. 30
	/// </summary>
	[StationName("Plane Bank Degrees", "degrees")]
	public double BankDegrees;

	/// <summary>
	/// Magnetic heading of the aircraft. This value is in degrees. eg. 90
	/// </summary>
	[StationName("Plane heading Degrees magnetic", "degrees")]
	public double MagneticHeadingDegrees;

	/// <summary>
	/// A value of zero indicates the aircraft is in the air. Otherwise the aircraft is on the ground.
	/// </summary>
	[StationName("Sim on ground", "bool")]
	public uint OnGround;

	/// <summary>
	/// Air speed reading of the aircraft. This value is set in knots. eg. 180
	/// </summary>
	[StationName("Airspeed indicated", "knots")]
	public uint IndicatedAirspeed;
}

/// <summary>
/// Query through SectionExtendSize are the single bits 1, 2, 4, 8 and 16, so they combine with |
/// and can be added to StandardRights.
/// </summary>
[Flags]
internal enum FileMappingAccess : uint
{
	StandardRights = 983040,
	Query = 1,
	MapWrite = 2,
	MapRead = 4,
	MapExecute = 8,
	SectionExtendSize = 16
}

/// <summary>
/// Client struct for fuel level. Percent values are relative data.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct FuelTankLevels
{
	/// <summary>
	/// Fraction of the left main tank's capacity. Multiply this value by 100 to get the percentage.
	/// </summary>
	[StationName("Fuel Tank Left Main Level", "Percent Over 100")]
	public double LeftMainLevel;

	/// <summary>
	/// Fraction of the center tank's capacity. Multiply this value by 100 to get the percentage.
	/// </summary>
	[StationName("Fuel Tank Center Level", "Percent Over 100")]
	public double CenterLevel;

	/// <summary>
	/// Fraction of the right main tank's capacity. Multiply this value by 100 to get the percentage.
	/// </summary>
	[StationName("Fuel Tank Right Main Level", "Percent Over 100")]
	public double RightMainLevel;
}

/// <summary>
/// COUNT is 5, which equals the number of members before it, so it can size an array indexed by the
/// other values.
/// </summary>
internal enum NavaidKind
{
	AIRPORT = 0,
	WAYPOINT = 1,
	NDB = 2,
	VOR = 3,
	TACAN = 4,
	COUNT = 5
}

public enum ObjectScope
{
	USER,
	ALL,
	AIRCRAFT,
	HELICOPTER,
	BOAT,
	GROUND
}

/// <summary>
/// Only THEME is given a value, so RWW, CUSTOM and GLOBAL follow as 1, 2 and 3.
/// </summary>
internal enum WeatherMode
{
	THEME = 0,
	RWW,
	CUSTOM,
	GLOBAL
}

/// <summary>
/// Wait is the first member, so it is also what a default-initialised field holds.
/// </summary>
internal enum OverflowPolicy
{
	Wait,
	DropNewest,
	DropOldest,
	DropWrite
}

/// <summary>
/// None is 0 and marks that no source has been chosen; the other members count up from 1 in
/// declaration order.
/// </summary>
internal enum ArchiveSource
{
	None,
	FileSystem,
	Stream,
	ZipFile,
	WriteDelegate,
	JitStream,
	ZipOutputStream
}

public enum SerializedDateKind
{
	None,
	DateTime,
	DateTimeOffset
}

/// <summary>
/// With Pack = 1 the marshaled record is 4 + 8 + 3 = 15 bytes, with no trailing padding to round it
/// up to 16. Tag is marshaled inline as exactly 8 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct RecordHeader
{
	public uint Size;
	[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
	public byte[] Tag;
	public byte FlagA;
	public byte FlagB;
	public byte FlagC;
}

internal enum ApplicationKind
{
	ConsoleApplication,
	WinFormsApplication
}

/// <summary>
/// IsValid checks a string, while Format builds a string from an IFormatOptions.
/// </summary>
internal interface IStringCodec
{
	bool IsValid(string p0);
	string Format(IFormatOptions p0);
}

public enum PriorityLevel
{
	Lowest,
	Normal,
	Highest
}

/// <summary>
/// Write receives an array of log4net LoggingEvent objects, so one call hands over a whole batch.
/// </summary>
internal interface ILogSink : _ruce0fg8CkNrv6RXo6BeCYn62ZO
{
	void Write(log4net.Core.LoggingEvent[] p0);
}

/// <summary>
/// Only ZLIB is set explicitly, to 1950, so DEFLATE is 1951 and GZIP is 1952.
/// </summary>
internal enum CompressionFormat
{
	ZLIB = 1950,
	DEFLATE,
	GZIP
}

internal enum ConfirmationState
{
	NO,
	REQUEST,
	YES
}

/// <summary>
/// SetLink takes two HardwareAddress values and a double, and SetOutput takes one address and an
/// int; Refresh takes no arguments.
/// </summary>
public interface IHardwareBridge
{
	void SetLink(CyvoTor.HardwareAddress p0, CyvoTor.HardwareAddress p1, double p2);
	void Refresh();
	void SetOutput(CyvoTor.HardwareAddress p0, int p1);
}

/// <summary>
/// Default and Never share the value 0, so code cannot tell them apart by value. A 0 converted to
/// text comes out as one of the two names, and which one is not guaranteed.
/// </summary>
internal enum SaveMode
{
	Default = 0,
	Never = 0,
	AsNecessary = 1,
	Always = 2
}

/// <summary>
/// Get and one Find overload look entries up by string, and the other Find overload looks up by
/// instance.
/// </summary>
internal interface ISinkRegistry
{
	void Add(_ruce0fg8CkNrv6RXo6BeCYn62ZO p0);
	_ruce0fg8CkNrv6RXo6BeCYn62ZO Get(string p0);
	void Clear();
	_ruce0fg8CkNrv6RXo6BeCYn62ZO Find(_ruce0fg8CkNrv6RXo6BeCYn62ZO p0);
	_ruce0fg8CkNrv6RXo6BeCYn62ZO Find(string p0);
}

/// <summary>
/// The values run 0 to 8 with no gaps, and the underlying type is byte, so each code fits in a
/// single byte.
/// </summary>
internal enum SerialErrorCode : byte
{
	ERROR_SERIAL_SIGNAL = 0,
	ERROR_SERIAL_OVERRUN = 1,
	ERROR_SERIAL_BUFFER_FULL = 2,
	ERROR_SERIAL_CRC = 3,
	ERROR_SERIAL_PROTOCOL = 4,
	ERROR_SERIAL_TIMEOUT = 5,
	ERROR_SCRIPT_STACK = 6,
	ERROR_SCRIPT_CALL_STACK = 7,
	ERROR_SCRIPT_PROGRAM_COUNTER = 8
}
