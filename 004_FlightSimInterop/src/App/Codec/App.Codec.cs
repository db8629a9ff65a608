/*
 * Declares the shared contracts and plain data shapes used across the interop layer: delegates,
 * interfaces, enums, constant-key holders and structs, with no method bodies or executable logic.
 * The enums cover device motion states and error codes, configuration sections, serialization and
 * writer states, drawing options and navigation aid kinds. The interfaces define pluggable roles
 * such as configuration, status reporting, logging, type binding, conversion and immutable
 * collections. Several structs describe fixed memory layouts for marshalling. Because nothing here
 * holds state or runs, no call order applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using App.Codec;
namespace App.Codec {
  /// <summary>
  /// Marked obsolete, so every reference to this delegate produces a compiler warning carrying the
  /// message that schema validation lives in a separate package.
  /// </summary>
  [global::System.Obsolete(@"JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
  internal delegate void ValidationEventHandler (object sender, ValidationEventArgs e); 
  internal enum ProcessorArchitecture { AnyCpu, X86, X64, Arm, Arm64 }
  /// <summary>
  /// Values are explicit and grouped by range: 0–3 idle or running, 10–11 jogging, 20–21 homing,
  /// 30–32 probing, 100 and above stop reasons. Casting a raw number in a gap, such as 5, yields an
  /// unnamed value for which Enum.IsDefined returns false.
  /// </summary>
  internal enum MotionState { peSTOPPED = 0, peINTERNAL = 1, peBUFFER = 2, peRUNNING = 3, peJOGGING = 10, peSTOPPING = 11, peHOME = 20, peHOMING = 21, pePROBECOMPLETE = 30, pePROBE = 31, pePROBEERROR = 32, peSTOP_LIMIT = 100, peSTOP_EMERGENCY = 101, peSTOP_BUFFER_UNDERFLOW = 102, peSTOP_NOT_READY = 110 }
  internal interface IConfigurable { void ReadFrom (global::System.Xml.Linq.XElement p0); string [ ] GetOptions (); void SetOptions (string [ ] p0); }
  /// <summary>
  /// Because the parameter is params, callers may pass arguments one by one or as a single array; a
  /// call with no arguments receives an empty array.
  /// </summary>
  internal delegate object ObjectConstructor<T0>(params object[] args); 
  internal enum ClipCombineMode { Replace = 0, Intersect = 1, Union = 2, Xor = 3, Exclude = 4, Complement = 5 }
  internal delegate global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<object, object>> PropertyExtractor(object o); 
  internal interface IStatusProvider { bool IsAvailable (); StatusInfo GetStatus (); }
  internal static class CpuInfoKeys { internal const string PhysicalIdKey = @"physical id"; internal const string CpuCoresKey = @"cpu cores"; internal const string ModelNameKey = @"model name"; internal const string MaxFreqKey = @"max freq"; internal const string MinFreqKey = @"min freq"; }
  /// <summary>
  /// Default and Itself share the value 1 and compare equal; WithMembers is 3, which is Itself |
  /// Members, so HasFlag(Members) is true for both 2 and 3.
  /// </summary>
  [Flags] internal enum MemberScope { Default = 1, Itself = 1, Members = 2, WithMembers = 3 }
  public interface ITypeBindingHooks { global::System.Type BindToType (string p0, string p1); void BindToName (global::System.Type p0, out string p1, out string p2); }
  internal interface INamed { string Name{ get; set; } }
  internal interface IValueProvider { object GetValue (); }
  /// <summary>
  /// Values are implicit, starting at 0 in declaration order (KeyMapping = 0, TriggeredKeyMapping =
  /// 1, and so on), so inserting or reordering a member shifts every later number and changes the
  /// meaning of any stored or transmitted value.
  /// </summary>
  internal enum DeviceConfigSection { KeyMapping, TriggeredKeyMapping, KeyRepeatDelay, DigitalCounters, JoystickButtonAxisMapping, JoystickAnalogToDigitalMapping, Encoders, FastEncoders, Macros, MatrixKeyboard, MatrixKeyboardTriggeredMapping, PoNETMatrixKeyboard, PWM, LCD, MatrixLED, ConnectionSignal, PoExtBus, PoNET, AnalogInputs, AnalogFiltering, InitOutputsStart, protI2C, prot1wire, AdditionalOptions, LoadStatus, CustomDeviceName, PoTLog27support, UltraFastEncoders, SensorList, WebInterface, FailSafeSettings, JoystickHATswitch, UniversalReportServer, ConfigurableDevicePID, Cosm, DigitalIOStartupValues, PoIL, FastUSBInterface, SensorFailsafeSettings, PulseEnginev2, Selectable10kPullUp, MultiFunctionAnalogInput, EasySensors, CustomSensorUnits, WebInterfaceEx, LongDeviceName, LCDprimary, LCDsecondary, USBDelayedStart, RTC, RTC_DST, PPM_Decode, MCS, PE_BacklashCompensation, MiscUSBSettings, PoStepInterface, DACOutput, Modbus, ConfigurableUSBInterfaces, EstopMoveable }
  internal interface EvaluatorBase { bool CanEncode (string p0); string Encode (CompatibilityLevel p0); }
  /// <summary>
  /// Each of the five levels has the same seven overloads: a message, a message with an exception,
  /// a params format call, fixed one-, two- and three-argument formats, and a format with an
  /// IFormatProvider. The fixed-arity forms let callers pass up to three arguments without
  /// allocating a params array.
  /// </summary>
  internal interface ILogSink2 : LoggerInstance { void Debug (object p0); void Debug (object p0, global::System.Exception p1); void DebugFormat (string p0, params object [ ] p1); void DebugFormat (string p0, object p1); void DebugFormat (string p0, object p1, object p2); void DebugFormat (string p0, object p1, object p2, object p3); void DebugFormat (global::System.IFormatProvider p0, string p1, params object [ ] p2); void Info (object p0); void Info (object p0, global::System.Exception p1); void InfoFormat (string p0, params object [ ] p1); void InfoFormat (string p0, object p1); void InfoFormat (string p0, object p1, object p2); void InfoFormat (string p0, object p1, object p2, object p3); void InfoFormat (global::System.IFormatProvider p0, string p1, params object [ ] p2); void Warn (object p0); void Warn (object p0, global::System.Exception p1); void WarnFormat (string p0, params object [ ] p1); void WarnFormat (string p0, object p1); void WarnFormat (string p0, object p1, object p2); void WarnFormat (string p0, object p1, object p2, object p3); void WarnFormat (global::System.IFormatProvider p0, string p1, params object [ ] p2); void Error (object p0); void Error (object p0, global::System.Exception p1); void ErrorFormat (string p0, params object [ ] p1); void ErrorFormat (string p0, object p1); void ErrorFormat (string p0, object p1, object p2); void ErrorFormat (string p0, object p1, object p2, object p3); void ErrorFormat (global::System.IFormatProvider p0, string p1, params object [ ] p2); void Fatal (object p0); void Fatal (object p0, global::System.Exception p1); void FatalFormat (string p0, params object [ ] p1); void FatalFormat (string p0, object p1); void FatalFormat (string p0, object p1, object p2); void FatalFormat (string p0, object p1, object p2, object p3); void FatalFormat (global::System.IFormatProvider p0, string p1, params object [ ] p2); }
  /// <summary>
  /// T1 is constrained to a struct, so Create returns the enumerator by value and each call hands
  /// back a separate copy; T0 is covariant because it appears only in output positions.
  /// </summary>
  internal interface IFactory<out T0, T1> where T1: struct, IChunkEnumerator<T0> { T1 Create (); }
  /// <summary>
  /// Byte-backed so each member fits a single subtype byte. Using BinaryOld or UuidOld triggers an
  /// obsolete warning that names Binary or Uuid as the replacement.
  /// </summary>
  internal enum BsonBinarySubtype2 : byte { Binary = 0x00, Function = 0x01, [Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")] BinaryOld = 0x02, [Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")] UuidOld = 0x03, Uuid = 0x04, Md5 = 0x05, UserDefined = 0x80 }
  internal enum SigningMode { RSA, Compatible, None }
  internal enum ParameterSource { Cookie, GetOrPost, UrlSegment, HttpHeader, RequestBody, QueryString, QueryStringWithoutEncode }
  internal interface IErrorLogger2 { void LogError (string p0, string p1); void LogError (string p0, global::System.Exception p1); }
  internal interface ITypeConverter3 { bool CanConvert (Type p0); object Convert (object p0); }
  /// <summary>
  /// Methods that return a subset or projection (ConvertAll, GetRange, FindAll) return an
  /// ImmutableListView rather than a mutable list; the four CopyTo overloads cover whole-list,
  /// offset and ranged copies.
  /// </summary>
  internal interface IExtendedList<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<T0>, System.Collections.Generic.IReadOnlyCollection<T0> { ImmutableListView<TOutput> ConvertAll<TOutput> (Func<T0, TOutput> p0); void ForEach (Action<T0> p0); ImmutableListView<T0> GetRange (int p0, int p1); void CopyTo (T0 [ ] p0); void CopyTo(T0[] array, int arrayIndex); void CopyTo (int p0, T0 [ ] p1, int p2, int p3); bool Exists (Predicate<T0> p0); T0 Find (Predicate<T0> p0); ImmutableListView<T0> FindAll (Predicate<T0> p0); int FindIndex (Predicate<T0> p0); int FindIndex (int p0, Predicate<T0> p1); int FindIndex (int p0, int p1, Predicate<T0> p2); T0 FindLast (Predicate<T0> p0); int FindLastIndex (Predicate<T0> p0); int FindLastIndex (int p0, Predicate<T0> p1); int FindLastIndex (int p0, int p1, Predicate<T0> p2); bool TrueForAll (Predicate<T0> p0); int BinarySearch (T0 p0); int BinarySearch (T0 p0, IComparer<T0> p1); int BinarySearch (int p0, int p1, T0 p2, IComparer<T0> p3); }
  public enum ObjectCreationHandling { Auto, Reuse, Replace }
  internal interface IIndexValidator { bool IsValidIndex (int p0); }
  /// <summary>
  /// A mutable struct gathering the outcome of a single socket receive: the byte count, the flags,
  /// the sender's endpoint and the packet information.
  /// </summary>
  internal struct ReceiveMessageState { public int BytesReceived; public System.Net.Sockets.SocketFlags Flags; public System.Net.EndPoint RemoteEndPoint; public System.Net.Sockets.IPPacketInformation PacketInformation; }
  /// <summary>
  /// None is 0, so a default-initialised result reads as None rather than Success.
  /// </summary>
  internal enum ParseResult2 { None, Success, Overflow, Invalid }
  /// <summary>
  /// Unlike ProcessorArchitecture, this has no AnyCpu member, so its values start at X86 = 0 and
  /// differ numerically from the other enum's.
  /// </summary>
  internal enum TargetArchitecture { X86, X64, Arm, Arm64 }
  /// <summary>
  /// Pop, Push and Clear return an IImmutableStack&lt;T0&gt;, so the outcome of each operation is
  /// the returned stack rather than a void call.
  /// </summary>
  internal interface IImmutableStack<T0> : IEnumerable<T0> { IImmutableStack<T0> Pop (); T0 Peek (); IImmutableStack<T0> Push (T0 p0); IImmutableStack<T0> Clear (); }
  /// <summary>
  /// C# structs default to sequential layout, so marshalling keeps this field order; Data occupies
  /// eight inline bytes rather than a pointer, and the int fields are aligned to four bytes, so
  /// padding follows the byte fields before them.
  /// </summary>
  internal struct DeviceInfoBlock { public byte Version; public byte Flags; [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)] public byte [ ] Data; public byte Byte0; public byte Byte1; public int Int0; public int Int1; public int Int2; public byte Byte2; }
  internal interface IXmlTransformer { global::System.Xml.Linq.XElement Transform (global::System.Xml.Linq.XElement p0); System.Collections.Generic.IEnumerable<global::System.Xml.Linq.XElement> GetElements (); }
  /// <summary>
  /// A parallel key set to CpuInfoKeys, spelled in CamelCase without spaces; unlike that class it
  /// has no minimum-frequency key.
  /// </summary>
  internal static class WmiPropertyNames { internal const string LogicalProcessorsKey = @"NumberOfLogicalProcessors"; internal const string CoresKey = @"NumberOfCores"; internal const string NameKey = @"Name"; internal const string MaxClockSpeedKey = @"MaxClockSpeed"; }
  public enum StringEscapeMode { Default, EscapeNonAscii, EscapeHtml }
  internal enum DebugCommand { GetState = 0, SetState = 1, ReadMemory = 2, WriteMemory = 3 }
  /// <summary>
  /// TrySerialize reports success through its return value and delivers the result through the out
  /// parameter; Deserialize takes the target Type explicitly.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")] internal interface IJsonConverter { bool TrySerialize (object p0, out object p1); object Deserialize (object p0, System.Type p1); }
  internal enum SchemaVariant { VariantA, VariantB, VariantC }
  internal interface IConnectionState { bool IsReady (); bool IsConnected (); }
  /// <summary>
  /// Twenty-two contiguous negative codes from -102 to -81, each named after its own number, so
  /// casting -95 yields Error95; zero and positive values are not defined.
  /// </summary>
  internal enum DeviceErrorCode { Error102 = -102, Error101 = -101, Error100 = -100, Error99 = -99, Error98 = -98, Error97 = -97, Error96 = -96, Error95 = -95, Error94 = -94, Error93 = -93, Error92 = -92, Error91 = -91, Error90 = -90, Error89 = -89, Error88 = -88, Error87 = -87, Error86 = -86, Error85 = -85, Error84 = -84, Error83 = -83, Error82 = -82, Error81 = -81 }
  /// <summary>
  /// Error is the first member, so default(WriterState) is Error rather than Start.
  /// </summary>
  public enum WriterState { Error, Closed, Object, Array, Constructor, Property, Start }
  internal enum JsonContainerType { None, Object, Array, Constructor }
  internal enum UpdateMode { Manual, Automatic }
  public enum NumericType { Double, Decimal }
  internal interface INetworkAddressSource { System.Collections.Generic.IEnumerable<CyvoTor.HardwareAddress> GetAddresses (); }
  /// <summary>
  /// With default sequential layout and packing, Byte0–Byte3 occupy offsets 0–3, Int0 4–7, Byte4 8,
  /// then three padding bytes, Int1 12–15, Int2 16–19, and Byte5–Byte11 20–26, so Marshal.SizeOf
  /// gives 28 after tail padding.
  /// </summary>
  internal struct SystemInfoRecord { public byte Byte0; public byte Byte1; public byte Byte2; public byte Byte3; public int Int0; public byte Byte4; public int Int1; public int Int2; public byte Byte5; public byte Byte6; public byte Byte7; public byte Byte8; public byte Byte9; public byte Byte10; public byte Byte11; }
  /// <summary>
  /// Lookup methods return ILogSink instances rather than booleans, and Log accepts a log4net
  /// LoggingEvent directly.
  /// </summary>
  internal interface ConverterInput { ILogSink Exists (string name); ILogSink [ ] GetCurrentLoggers (); ILogSink GetLogger (string name); void Shutdown (); void ResetConfiguration (); void Log (log4net.Core.LoggingEvent logEvent); Item [ ] GetAppenders (); }
  /// <summary>
  /// Pack = 1 removes padding: the three ushorts sit at offsets 0, 2 and 4 and the byte at 6,
  /// giving 7 bytes, where default packing would round the size up to 8.
  /// </summary>
  [StructLayout (LayoutKind.Sequential, Pack = 0x1)] internal struct PackedHeader2 { public ushort Word0; public ushort Word1; public ushort Word2; public byte Byte0; }
  internal interface IXmlConfigurable { void Configure (System.Xml.XmlElement p0); }
  internal interface ITimestampWriter { void WriteTimestamp (System.DateTime p0, System.IO.TextWriter p1); }
  public enum DetailLevel { Simple, Full }
  internal enum GraphicsPathCommand { None, AddArc, AddCurve, AddEllipse, AddLine, AddLines, AddPath, AddPie, AddPolygon, AddRectangle, CloseFigure, StartFigure, Transform }
  public enum NameSourceKind { String, Symbol, DefaultValue }
  /// <summary>
  /// A call with one Item binds to the single-item overload because overload resolution prefers a
  /// normal form over an expanded params form; a call with no arguments selects the params overload
  /// with an empty array.
  /// </summary>
  internal interface IEventRaiser { void Raise (Item p0); void Raise (params Item[] p0); }
  /// <summary>
  /// Arrays travel from Allocate to the caller and come back through Recycle; the int gives the
  /// requested length.
  /// </summary>
  internal interface IBufferStore<T0> { T0 [ ] Allocate (int p0); void Recycle (T0 [ ] p0); }
  internal interface IXmlState { bool IsDirty (); void Clear (); bool TryLoad (object p0); System.Xml.Linq.XElement ToXml (); }
  internal interface IRuleEngine { void Initialize (); void Apply (RuleSet p0); void Reset (); bool Test (RuleContext p0, string p1); }
  public enum ReadBufferMode { Default, ReadAhead, Ignore }
  internal interface Receiver { void Process (int p0); }
  internal enum ZeroValueOption { Default }
  /// <summary>
  /// Byte-backed, with implicit values 0, 1 and 2 in declaration order.
  /// </summary>
  internal enum AnalogInputMode : byte { INPUT_MODE_SERIAL, INPUT_MODE_ANALOG, INPUT_MODE_PULSE_WIDTH }
  internal enum DashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Custom }
  internal enum LineCapKind { None, Path, AdjustableArrow }
  internal interface IPluginLifecycle { void Attach (IMessageHandler3 p0); void Detach (IMessageHandler3 p0); }
  public enum ResourceLoadMode { Ignore, Load }
  internal interface IPriorityProvider { int Priority { get; } }
  internal enum NavaidType { VOR, ADF, Locator, ILS }
  internal enum TextTrimming { None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
  internal enum ClipShape { None, Rectangle, Path }
  internal interface ILinkedNode { ILinkedNode PreviousNode { get; }ILinkedNode NextNode { get; } }
  /// <summary>
  /// Redeclaring PreviousNode and NextNode with typed returns hides the base members, so an
  /// implementer must supply both the typed and the untyped versions, at least one of them
  /// explicitly because they differ only in return type.
  /// </summary>
  internal interface ILinkedNode<out T0> : ILinkedNode { ILinkedNode<T0> PreviousNode { get; }ILinkedNode<T0> NextNode { get; } }
}
