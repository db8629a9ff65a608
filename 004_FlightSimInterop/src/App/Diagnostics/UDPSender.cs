/*
 * Declares interop structs, enums, delegates and interfaces for the diagnostics and hardware code.
 * None of these types carries behavior or shared state, so no call order needs to be kept. Structs
 * marked Pack=1 or holding ByValArray fields fix a byte layout for marshaling to native buffers.
 * The enums give numeric codes whose values matter when raw data is cast to them. The interfaces
 * set contracts for logging, filtering, immutable collections and a hardware panel that reads
 * inputs and sets outputs by address.
 */
namespace App.Diagnostics {
 /// <summary>
 /// With Pack=1 the fields sit back to back: 6 header bytes, 6 for Axes, 64 for Values, 20 for
 /// Buttons, then Status and Checksum, 98 bytes in all. The fixed buffers are stored inline rather
 /// than as arrays, which is why the struct is unsafe and why touching them needs an unsafe
 /// context.
 /// </summary>
 [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
 internal unsafe struct DeviceReport {
  public byte ReportId;
  public byte Version;
  public ushort VendorId;
  public ushort ProductId;
  public fixed short Axes[3];
  public fixed short Values[32];
  public fixed ushort Buttons[10];
  public byte Status;
  public byte Checksum;
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// The result is only an IEnumerable, so callers that walk it more than once should copy it into a
 /// list first.
 /// </summary>
 internal interface IAddressProvider {
  System.Collections.Generic.IEnumerable<CyvoTor.HardwareAddress> GetAddresses();
 }
}
namespace App.Diagnostics {
 internal interface IAuthenticator {
  void Authenticate(IApiClient client, IApiRequest request);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// NeedMoreData is 0, so a default-initialized result reads as incomplete rather than Done.
 /// Invalid and DataTooBig are two separate failure outcomes.
 /// </summary>
 internal enum FrameParseResult {
  NeedMoreData=0,
  Done=1,
  Invalid=2,
  DataTooBig=3,
 }
}
namespace App.Diagnostics {
 internal interface IOptionHandler {
  void ActivateOptions();
 }
}
namespace App.Diagnostics {
 internal enum Alignment {
  Near=0,
  Center=1,
  Far=2,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Inherits IOptionHandler, so every filter also exposes ActivateOptions alongside Decide.
 /// </summary>
 internal interface ILogFilter : IOptionHandler {
  VoteResult Decide(log4net.Core.LoggingEvent loggingEvent);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// No layout attribute is given, but since both fields are bytes the default layout marshals them
 /// as a Length byte followed by 8 inline bytes, 9 in all. The Data array itself is a separate
 /// managed object that callers must allocate.
 /// </summary>
 internal struct DataPacket {
  public byte Length;
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
  public byte[] Data;
 }
}
namespace App.Diagnostics {
 internal enum FlushMode {
  None=0,
  Partial=1,
  Sync=2,
  Full=3,
  Finish=4,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Codes are not contiguous: they jump from 3 to 10, 16 to 20, 21 to 28, 32 to 37 and 41 to 50,
 /// and 255 marks an unsupported device. A raw byte cast to this type may therefore hold a value
 /// with no named member.
 /// </summary>
 internal enum PoKeysDeviceType {
  PoKeys55v1=0,
  PoKeys55v2=1,
  PoKeys55v3=2,
  PoKeys55_Recovery=3,
  PoKeys56U=10,
  PoKeys56E=11,
  PoKeys56U_recovery=15,
  PoKeys56E_recovery=16,
  PoTLog27U=20,
  PoTLog27E=21,
  PoKeys57Uv0=28,
  PoKeys57Ev0=29,
  PoKeys57U=30,
  PoKeys57E=31,
  PoKeys57CNC=32,
  PoPLC57NG=37,
  PoKeys57CNCdb25=38,
  PoKeys57Utest=39,
  PoKeys58EU=40,
  PoBootload=41,
  PoPLC=50,
  UnsupportedDevice=255,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Store is 0, so an unset value selects Store.
 /// </summary>
 internal enum DeflateFlavor {
  Store=0,
  Fast=1,
  Slow=2,
 }
}
namespace App.Diagnostics {
 internal enum ClipShape {
  None=0,
  Rectangle=1,
  Path=2,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// With Pack=1 the 55 header entries are laid out inline and Count follows the last one with no
 /// padding. ProtocolHeader must itself be marshalable for the table to be copied.
 /// </summary>
 [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
 internal struct ProtocolHeaderTable {
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=55)]
  public ProtocolHeader[] Headers;
  public byte Count;
 }
}
namespace App.Diagnostics {
 internal enum NavaidType {
  VOR=0,
  ADF=1,
  Locator=2,
  ILS=3,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Codes 0 to 15 form one contiguous block and 999 stands apart. The last five start at 65536,
 /// above any 16-bit value, so code that stores one of these errors needs at least 32 bits.
 /// </summary>
 internal enum FsuipcError {
  FSUIPC_ERR_OK=0,
  FSUIPC_ERR_OPEN=1,
  FSUIPC_ERR_NOFS=2,
  FSUIPC_ERR_REGMSG=3,
  FSUIPC_ERR_ATOM=4,
  FSUIPC_ERR_MAP=5,
  FSUIPC_ERR_VIEW=6,
  FSUIPC_ERR_VERSION=7,
  FSUIPC_ERR_WRONGFS=8,
  FSUIPC_ERR_NOTOPEN=9,
  FSUIPC_ERR_NODATA=10,
  FSUIPC_ERR_TIMEOUT=11,
  FSUIPC_ERR_SENDMSG=12,
  FSUIPC_ERR_DATA=13,
  FSUIPC_ERR_RUNNING=14,
  FSUIPC_ERR_SIZE=15,
  FSUIPC_ERR_WRITE_OVERFLOW=999,
  FSUIPC_KEY_SLOTS_FULL=65536,
  FSUIPC_BUTTON_SLOTS_FULL=65537,
  FSUIPC_PARENT_MENU_NOT_FOUND=65538,
  FSUIPC_TYPE_NOT_SUPPORTED=65539,
  FSUIPC_WRITE_OFFSET_NEVER_READ=65540,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// No StructLayout is given, so the default sequential layout applies. The four command bytes and
 /// 8 payload bytes fill offsets 0 to 11, and Value, an int, starts at 12. The three trailing bytes
 /// end at 19, and the struct pads to 20 bytes.
 /// </summary>
 internal struct CommandFrame {
  public byte Command;
  public byte Channel;
  public byte Mode;
  public byte Options;
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
  public byte[] Payload;
  public int Value;
  public byte State;
  public byte Flags;
  public byte Checksum;
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Adds a batch overload on top of ILogSink, so a sink can take several events in one call.
 /// </summary>
 internal interface IBulkLogSink : ILogSink {
  void Append(log4net.Core.LoggingEvent[] loggingEvents);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Each builder step returns IChainable so that calls can be chained. The two GetCodec overloads
 /// break the chain and return an ICodec instead.
 /// </summary>
 internal interface IChainBuilder : IChainable {
  IChainable Named(string value);
  IChainable Typed(string value);
  IChainable Tagged(string value);
  IChainable Described(string value);
  IChainable Grouped(string value);
  IChainable Mapped(string first, string second, string third);
  IChainable Ranged(string first, string second, string third, string fourth);
  IChainable Keyed(string first, string second);
  ICodec GetCodec(string name);
  ICodec GetCodec(string name, string variant);
  IChainable Linked(string first, string second);
  IChainable Linked(string first, string second, string third);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Unlike the packed structs, this one holds strings and a byte array. It is therefore not
 /// blittable and serves as an in-memory record rather than a raw buffer.
 /// </summary>
 internal struct DeviceHeader {
  public int SerialNumber;
  public int UserId;
  public int DeviceIndex;
  public byte DeviceTypeId;
  public string DeviceName;
  public string DeviceTypeName;
  public string Address;
  public bool IsUsb;
  public bool IsNetwork;
  public byte FirmwareMajor;
  public byte FirmwareMinor;
  public byte FirmwareRevision;
  public byte[] MacAddress;
  public byte PinCount;
  public byte EncoderCount;
  public bool IsLocked;
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Custom is 5 and follows Solid and the four preset patterns.
 /// </summary>
 internal enum LineDashStyle {
  Solid=0,
  Dash=1,
  Dot=2,
  DashDot=3,
  DashDotDot=4,
  Custom=5,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Every mutator returns an IImmutableList&lt;T&gt; rather than void, so callers must keep the
 /// returned list. IndexOf and LastIndexOf take a start index, a count and a comparer, which limits
 /// the search to a range.
 /// </summary>
 internal interface IImmutableList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable {
  IImmutableList<T> Clear();
  int IndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
  int LastIndexOf(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
  IImmutableList<T> Add(T value);
  IImmutableList<T> AddRange(System.Collections.Generic.IEnumerable<T> items);
  IImmutableList<T> Insert(int index, T element);
  IImmutableList<T> InsertRange(int index, System.Collections.Generic.IEnumerable<T> items);
  IImmutableList<T> Remove(T value, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
  IImmutableList<T> RemoveAll(System.Predicate<T> match);
  IImmutableList<T> RemoveRange(System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
  IImmutableList<T> RemoveRange(int index, int count);
  IImmutableList<T> RemoveAt(int index);
  IImmutableList<T> SetItem(int index, T value);
  IImmutableList<T> Replace(T oldValue, T newValue, System.Collections.Generic.IEqualityComparer<T> equalityComparer);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Reads return nullable values, so callers must handle null before using a switch, value or
 /// encoder reading. SetOutput has four overloads: one for an OutputState, one for an indicator
 /// state with a colour, one for a bool and one for a double.
 /// </summary>
 internal interface IHardwarePanel : IPanelModel {
  System.Collections.Generic.IEnumerable<CyvoTor.HardwareEntry> GetEntries();
  void SetAddressMap(System.Collections.Generic.Dictionary<HardwareModule, CyvoTor.HardwareAddress[]> addressMap);
  System.Nullable<bool> ReadSwitch(CyvoTor.HardwareAddress address);
  /// <summary>
  /// This overload takes minimum and maximum bounds, unlike the one below that takes only the
  /// address.
  /// </summary>
  System.Nullable<int> ReadValue(CyvoTor.HardwareAddress address, int minimum, int maximum);
  System.Nullable<int> ReadValue(CyvoTor.HardwareAddress address);
  System.Nullable<int> ReadEncoder(CyvoTor.HardwareAddress address);
  void SetOutput(CyvoTor.HardwareAddress address, OutputState state);
  void SetOutput(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);
  void SetOutput(CyvoTor.HardwareAddress address, bool value);
  void SetOutput(CyvoTor.HardwareAddress address, double value);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Invokes against a target with a variable argument list and returns a typed result.
 /// </summary>
 internal delegate TResult DynamicInvoker<TTarget, TResult>(TTarget target, params object[] args);
}
namespace App.Diagnostics {
 /// <summary>
 /// Error details come through three getters: a numeric code, an ErrorKind and a message.
 /// </summary>
 internal interface IErrorInfo {
  int GetCode();
  ErrorKind GetKind();
  string GetMessage();
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Has the same shape as EventHandler, taking a sender and EventArgs.
 /// </summary>
 internal delegate void NotifyEventHandler(object sender, System.EventArgs e);
}
namespace App.Diagnostics {
 /// <summary>
 /// Like the list interface, every changing operation returns a set rather than void. TryGetValue
 /// hands back the stored element that equals the given value.
 /// </summary>
 internal interface IImmutableSet<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable {
  IImmutableSet<T> Clear();
  bool Contains(T value);
  IImmutableSet<T> Add(T value);
  IImmutableSet<T> Remove(T value);
  bool TryGetValue(T equalValue, out T actualValue);
  IImmutableSet<T> Intersect(System.Collections.Generic.IEnumerable<T> other);
  IImmutableSet<T> Except(System.Collections.Generic.IEnumerable<T> other);
  IImmutableSet<T> SymmetricExcept(System.Collections.Generic.IEnumerable<T> other);
  IImmutableSet<T> Union(System.Collections.Generic.IEnumerable<T> other);
  bool SetEquals(System.Collections.Generic.IEnumerable<T> other);
  bool IsProperSubsetOf(System.Collections.Generic.IEnumerable<T> other);
  bool IsProperSupersetOf(System.Collections.Generic.IEnumerable<T> other);
  bool IsSubsetOf(System.Collections.Generic.IEnumerable<T> other);
  bool IsSupersetOf(System.Collections.Generic.IEnumerable<T> other);
  bool Overlaps(System.Collections.Generic.IEnumerable<T> other);
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Unspecified is 0, so a default value claims no zone.
 /// </summary>
 internal enum TimeZoneKind {
  Unspecified=0,
  Utc=1,
  LocalWestOfUtc=2,
  LocalEastOfUtc=3,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// With Pack=1 this marshals as 15 bytes: the 4-byte Id, 8 inline Data bytes, then Length, Format
 /// and Type.
 /// </summary>
 [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
 internal struct CanMessage {
  public uint Id;
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
  public byte[] Data;
  public byte Length;
  public byte Format;
  public byte Type;
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Marshals as 40 bytes, 32 for Text followed by 8 for Tag. Both arrays must be allocated before
 /// marshaling.
 /// </summary>
 internal struct NameBlock {
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32)]
  public byte[] Text;
  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
  public byte[] Tag;
 }
}
namespace App.Diagnostics {
 internal enum BlockKind {
  BEGIN=0,
  IF=1,
  ELSE=2,
 }
}
namespace App.Diagnostics {
 /// <summary>
 /// Each of the five levels has seven members: a message overload, a message-with-exception
 /// overload, and five format overloads, one of which takes an IFormatProvider. That makes 35
 /// members in all.
 /// </summary>
 internal interface ILog : ILoggerWrapper {
  void Debug(object message);
  void Debug(object message, System.Exception exception);
  void DebugFormat(string format, params object[] args);
  void DebugFormat(string format, object arg0);
  void DebugFormat(string format, object arg0, object arg1);
  void DebugFormat(string format, object arg0, object arg1, object arg2);
  void DebugFormat(System.IFormatProvider provider, string format, params object[] args);
  void Info(object message);
  void Info(object message, System.Exception exception);
  void InfoFormat(string format, params object[] args);
  void InfoFormat(string format, object arg0);
  void InfoFormat(string format, object arg0, object arg1);
  void InfoFormat(string format, object arg0, object arg1, object arg2);
  void InfoFormat(System.IFormatProvider provider, string format, params object[] args);
  void Warn(object message);
  void Warn(object message, System.Exception exception);
  void WarnFormat(string format, params object[] args);
  void WarnFormat(string format, object arg0);
  void WarnFormat(string format, object arg0, object arg1);
  void WarnFormat(string format, object arg0, object arg1, object arg2);
  void WarnFormat(System.IFormatProvider provider, string format, params object[] args);
  void Error(object message);
  void Error(object message, System.Exception exception);
  void ErrorFormat(string format, params object[] args);
  void ErrorFormat(string format, object arg0);
  void ErrorFormat(string format, object arg0, object arg1);
  void ErrorFormat(string format, object arg0, object arg1, object arg2);
  void ErrorFormat(System.IFormatProvider provider, string format, params object[] args);
  void Fatal(object message);
  void Fatal(object message, System.Exception exception);
  void FatalFormat(string format, params object[] args);
  void FatalFormat(string format, object arg0);
  void FatalFormat(string format, object arg0, object arg1);
  void FatalFormat(string format, object arg0, object arg1, object arg2);
  void FatalFormat(System.IFormatProvider provider, string format, params object[] args);
 }
}
