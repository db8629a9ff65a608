/*
 * Declares data shapes and contracts with no executable logic: fixed-layout structs that marshal
 * binary motor and packet data, enums whose numeric values mirror external codes, and interfaces
 * and delegates that other types implement. The structs fix byte offsets and array lengths so a
 * byte buffer and a managed value map onto each other exactly. The enums must keep their numbers,
 * because incoming integers are cast straight to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using log4net.Core;

namespace Aircraft_Systems {
  /// <summary>
  /// Six contiguous 8-byte doubles, 48 bytes in declaration order; Pack = 1 rules out any padding
  /// between them.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct DoubleSextet {
    public double Value1;

    public double Value2;

    public double Value3;

    public double Value4;

    public double Value5;

    public double Value6;
  }
  /// <summary>
  /// The sixteen status flags sit at offsets 6 through 21, one byte each, so they exactly fill the
  /// declared Size of 22. Offsets 0–5 are left for head.
  /// </summary>
  [StructLayout(LayoutKind.Explicit, Size = 22)]
  [Serializable]
  public struct DriveStatusWord {
    /// <summary>
    /// Private, so code holding this struct cannot set the header through it, though it is still
    /// carried in the marshaled bytes.
    /// </summary>
    [FieldOffset(0)]
    private PacketHeader head;

    /// <summary>
    /// MarshalAs U1 keeps each bool at one byte. Default bool marshaling uses four bytes, which
    /// would push the flags past the 22-byte size.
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

    [FieldOffset(21)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_2;
  }
  /// <summary>
  /// Default(FilterDecision) is Neutral because its value is 0. Deny and Accept sit on either side
  /// of it.
  /// </summary>
  internal enum FilterDecision {
    Deny = -1,
    Neutral = 0,
    Accept = 1
  }
  /// <summary>
  /// Add, Remove and the set-algebra methods return a set rather than void. Callers should continue
  /// with the returned instance, since the contract does not say whether the receiver itself
  /// changes. TryTake reports success through its bool and hands the found element back through the
  /// out parameter.
  /// </summary>
  internal interface ISetCollection<T0> : IEnumerable, IEnumerable<T0>, IReadOnlyCollection<T0> {
    ISetCollection<T0> Clone();
    bool Contains(T0 p0);
    ISetCollection<T0> Add(T0 p0);
    ISetCollection<T0> Remove(T0 p0);
    bool TryTake(T0 p0, out T0 p1);
    ISetCollection<T0> UnionWith(IEnumerable<T0> p0);
    ISetCollection<T0> IntersectWith(IEnumerable<T0> p0);
    ISetCollection<T0> ExceptWith(IEnumerable<T0> p0);
    ISetCollection<T0> SymmetricExceptWith(IEnumerable<T0> p0);
    bool IsSubsetOf(IEnumerable<T0> p0);
    bool IsSupersetOf(IEnumerable<T0> p0);
    bool IsProperSupersetOf(IEnumerable<T0> p0);
    bool IsProperSubsetOf(IEnumerable<T0> p0);
    bool Overlaps(IEnumerable<T0> p0);
    bool SetEquals(IEnumerable<T0> p0);
  }
  /// <summary>
  /// ApplyCommand returns a nullable bool, so implementations can report three outcomes: true,
  /// false or no result.
  /// </summary>
  internal interface IDriveController {
    void Update(PanelController p0, SpeedbrakeState p1);
    void Handle(SettingsProfile p0);
    void Enable();
    void Disable();
    bool CanSwitchOn();
    void SetOperation(bool p0);
    bool? ApplyCommand(bool p0);
  }
  internal interface IBoolSink {
    void SetEnabled(bool p0);
  }
  /// <summary>
  /// The Obsolete attribute makes every reference to this delegate raise a warning at build time,
  /// though the reference still builds.
  /// </summary>
  [Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
  internal delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
  /// <summary>
  /// The values run without gaps from 0 to 66 and follow the SimConnect ATC state names. Inserting
  /// or reordering a member would shift every later number and break casts from received integers.
  /// </summary>
  internal enum AtcAircraftState {
    SIMCONNECT_ATC_ACSTATE_NONE = 0,
    SIMCONNECT_ATC_ACSTATE_PRETAXI_CLEARANCE = 1,
    SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_READBACK = 2,
    SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD = 3,
    SIMCONNECT_ATC_ACSTATE_CTAF_TAKEOFF = 4,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_TAKEOFF = 5,
    SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_ATIS = 6,
    SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_NOATIS = 7,
    SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_IFR = 8,
    SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_READBACK = 9,
    SIMCONNECT_ATC_ACSTATE_TAXIING_OUT = 10,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION = 11,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI = 12,
    SIMCONNECT_ATC_ACSTATE_TOWER_HOLDSHORT_ACKNOWLEDGE = 13,
    SIMCONNECT_ATC_ACSTATE_TAKEOFF_POSITION_AND_HOLD_ACKNOWLEDGE = 14,
    SIMCONNECT_ATC_ACSTATE_TAKEOFF_CLEARANCE_READBACK = 15,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_TAKEOFF = 16,
    SIMCONNECT_ATC_ACSTATE_TOWER_DEPARTING = 17,
    SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE_CONTACT = 18,
    SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE = 19,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_SQUAWK = 20,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_FF = 21,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_TRANSITION = 22,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_LEAVING_AIRSPACE_NOFF = 23,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_BC = 24,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_D = 25,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_INFLIGHT_IFR_CLEARANCE = 26,
    SIMCONNECT_ATC_ACSTATE_INFLIGHT_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD = 27,
    SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT = 28,
    SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF = 29,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL = 30,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL = 31,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL = 32,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL = 33,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL_CANCEL_IFR = 34,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL_VECTOR = 35,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL_EXPECT = 36,
    SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_INCREASE = 37,
    SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_DECREASE = 38,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL_EXPECT = 39,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL_EXPECT = 40,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL_EXPECT = 41,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED = 42,
    SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED_FULL_PROCEDURE = 43,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_AIRPORT_LANDING = 44,
    SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER = 45,
    SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT = 46,
    SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT_IFR = 47,
    SIMCONNECT_ATC_ACSTATE_TOWER_TRANSITION = 48,
    SIMCONNECT_ATC_ACSTATE_TOWER_PATTERN_ENTRY = 49,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_PATTERN_ENTRY = 50,
    SIMCONNECT_ATC_ACSTATE_TOWER_LANDING = 51,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_LANDING = 52,
    SIMCONNECT_ATC_ACSTATE_TOWER_HANDOFF_GROUND = 53,
    SIMCONNECT_ATC_ACSTATE_TOWER_CLEARED_TO_LAND = 54,
    SIMCONNECT_ATC_ACSTATE_GO_AROUND_ACKNOWLEDGE = 55,
    SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER_MISSED_APPROACH = 56,
    SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT_MISSED_APPROACH = 57,
    SIMCONNECT_ATC_ACSTATE_CTAF_LANDING_TYPE = 58,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING_TYPE = 59,
    SIMCONNECT_ATC_ACSTATE_CTAF_LANDING = 60,
    SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING = 61,
    SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_IN = 62,
    SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_IN_READBACK = 63,
    SIMCONNECT_ATC_ACSTATE_TAXIING_IN = 64,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION_IN = 65,
    SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI_IN = 66
  }
  /// <summary>
  /// IsValid judges a string on its own, and GetMessage builds text for a given ValidationTarget.
  /// </summary>
  internal interface IStringValidator {
    bool IsValid(string p0);
    string GetMessage(ValidationTarget p0);
  }
  /// <summary>
  /// Each of the five levels has the same seven overloads. They take a plain object, an object with
  /// an exception, a format with params, a format with one to three arguments, or a format provider
  /// with format and params.
  /// </summary>
  internal interface ILog : ILoggerWrapper {
    void Debug(object p0);
    void Debug(object p0, Exception p1);
    void Debug(string p0, params object[] p1);
    void Debug(string p0, object p1);
    void Debug(string p0, object p1, object p2);
    void Debug(string p0, object p1, object p2, object p3);
    void Debug(IFormatProvider p0, string p1, params object[] p2);
    void Info(object p0);
    void Info(object p0, Exception p1);
    void Info(string p0, params object[] p1);
    void Info(string p0, object p1);
    void Info(string p0, object p1, object p2);
    void Info(string p0, object p1, object p2, object p3);
    void Info(IFormatProvider p0, string p1, params object[] p2);
    void Warn(object p0);
    void Warn(object p0, Exception p1);
    void Warn(string p0, params object[] p1);
    void Warn(string p0, object p1);
    void Warn(string p0, object p1, object p2);
    void Warn(string p0, object p1, object p2, object p3);
    void Warn(IFormatProvider p0, string p1, params object[] p2);
    void Error(object p0);
    void Error(object p0, Exception p1);
    void Error(string p0, params object[] p1);
    void Error(string p0, object p1);
    void Error(string p0, object p1, object p2);
    void Error(string p0, object p1, object p2, object p3);
    void Error(IFormatProvider p0, string p1, params object[] p2);
    void Fatal(object p0);
    void Fatal(object p0, Exception p1);
    void Fatal(string p0, params object[] p1);
    void Fatal(string p0, object p1);
    void Fatal(string p0, object p1, object p2);
    void Fatal(string p0, object p1, object p2, object p3);
    void Fatal(IFormatProvider p0, string p1, params object[] p2);
  }
  /// <summary>
  /// The ten selections take values 0–9, so MENU_SELECT_n equals n − 1; MENU_SELECT_3 is 2, for
  /// example. The status codes start at 65536 (0x10000) and count up, so they can never collide
  /// with a selection index.
  /// </summary>
  internal enum MenuEventCode {
    MENU_SELECT_1 = 0,
    MENU_SELECT_2 = 1,
    MENU_SELECT_3 = 2,
    MENU_SELECT_4 = 3,
    MENU_SELECT_5 = 4,
    MENU_SELECT_6 = 5,
    MENU_SELECT_7 = 6,
    MENU_SELECT_8 = 7,
    MENU_SELECT_9 = 8,
    MENU_SELECT_10 = 9,
    DISPLAYED = 65536,
    QUEUED = 65537,
    REMOVED = 65538,
    REPLACED = 65539,
    TIMEOUT = 65540
  }
  /// <summary>
  /// Two overloads turn either a numeric time value or a DateTime into a TimeStamp.
  /// </summary>
  internal interface ITimeStampConverter {
    TimeStamp Convert(double p0);
    TimeStamp Convert(DateTime p0);
  }
  /// <summary>
  /// This struct has no StructLayout attribute, so its layout is sequential. It holds three header
  /// bytes followed by arrays of 8, 16 and seven times 128 bytes, 3 + 8 + 16 + 896 = 923 bytes. A
  /// default instance holds null arrays, so each must be allocated at its SizeConst length before
  /// use.
  /// </summary>
  internal struct BinaryPayload {
    public byte HeaderByte1;

    public byte HeaderByte2;

    public byte HeaderByte3;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Buffer8;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] Buffer16;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128A;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128B;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128C;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128D;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128E;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128F;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] Buffer128G;
  }
  internal interface IValueProvider {
    object GetValue();
  }
  /// <summary>
  /// Decide maps a log4net LoggingEvent to Deny, Neutral or Accept. IOptionHandler adds the log4net
  /// option-activation step to the contract.
  /// </summary>
  internal interface ILogEventFilter : IOptionHandler {
    FilterDecision Decide(LoggingEvent loggingEvent);
  }
  internal interface IResettable {
    void Reset();
  }
  /// <summary>
  /// Four tests a condition can apply: truth, falsehood, null and non-null. IS_TRUE is the default
  /// because it is 0.
  /// </summary>
  internal enum ConditionKind {
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3
  }
  /// <summary>
  /// Fields sit at odd, unaligned offsets and fill the 59 bytes exactly. bits spans 6–16, and
  /// TrimSpeed (2 bytes) starts at 17. Each 4-byte field then follows directly, ending with
  /// dynamic_band at 55–58. Changing any field's type or width means recomputing every later offset
  /// and the Size.
  /// </summary>
  [StructLayout(LayoutKind.Explicit, Size = 59)]
  [Serializable]
  public struct MotorParameters {
    /// <summary>
    /// Public here, unlike the private header in DriveStatusWord, so callers can fill it in before
    /// marshaling.
    /// </summary>
    [FieldOffset(0)]
    public PacketHeader head;

    /// <summary>
    /// Reserved bytes 6 through 16, up to TrimSpeed at offset 17.
    /// </summary>
    [FieldOffset(6)]
    public ControlBits bits;

    [FieldOffset(17)]
    public short TrimSpeed;

    [FieldOffset(19)]
    public float TorqueScale;

    [FieldOffset(23)]
    public int PositionSetpoint;

    [FieldOffset(27)]
    public int TargetVelocity;

    [FieldOffset(31)]
    public float Frequency;

    [FieldOffset(35)]
    public float T_Amplitude;

    [FieldOffset(39)]
    public int T_DifferenceWeakener;

    [FieldOffset(43)]
    public int P_Amplitude;

    [FieldOffset(47)]
    public float TorqueCoefficient;

    [FieldOffset(51)]
    public int static_band;

    [FieldOffset(55)]
    public int dynamic_band;
  }
  /// <summary>
  /// Each verb method takes a callback that receives the HttpResponse and returns the
  /// HttpWebRequest it builds. WithVerb and WithSession also take a string as their second
  /// argument. The remaining members return an HttpResponse.
  /// </summary>
  internal interface IWebRequestBuilder {
    HttpWebRequest Get(Action<HttpResponse> p0);
    HttpWebRequest Post(Action<HttpResponse> p0);
    HttpWebRequest Put(Action<HttpResponse> p0);
    HttpWebRequest Delete(Action<HttpResponse> p0);
    HttpWebRequest Patch(Action<HttpResponse> p0);
    HttpWebRequest Head(Action<HttpResponse> p0);
    HttpWebRequest Options(Action<HttpResponse> p0);
    HttpWebRequest Trace(Action<HttpResponse> p0);
    HttpWebRequest WithVerb(Action<HttpResponse> p0, string p1);
    HttpWebRequest WithSession(Action<HttpResponse> p0, string p1);
    HttpResponse Open();
    HttpResponse Clone();
    HttpResponse Reset();
    HttpResponse Finish();
    HttpResponse Start();
    HttpResponse Stop();
    HttpResponse Pause();
    HttpResponse Resume();
    HttpResponse Load(string p0);
    HttpResponse Save(string p0);
  }
  /// <summary>
  /// Receives the ArmedFailure instance being reported.
  /// </summary>
  internal delegate void ArmedFailureHandler(ArmedFailure armedFailure);
  /// <summary>
  /// Implementations act on a client and request pair, so one authenticator can serve requests from
  /// more than one client.
  /// </summary>
  internal interface IAuthenticator {
    void Authenticate(IRestClient client, IRestRequest request);
  }
  /// <summary>
  /// The values run without gaps from 0 to 26, one per kind of received SimConnect message.
  /// Received integers are cast straight to this enum, so the numbering must stay as it is.
  /// </summary>
  internal enum SimConnectRecvId {
    NULL = 0,
    EXCEPTION = 1,
    OPEN = 2,
    QUIT = 3,
    EVENT = 4,
    EVENT_OBJECT_ADDREMOVE = 5,
    EVENT_FILENAME = 6,
    EVENT_FRAME = 7,
    SIMOBJECT_DATA = 8,
    SIMOBJECT_DATA_BYTYPE = 9,
    WEATHER_OBSERVATION = 10,
    CLOUD_STATE = 11,
    ASSIGNED_OBJECT_ID = 12,
    RESERVED_KEY = 13,
    CUSTOM_ACTION = 14,
    SYSTEM_STATE = 15,
    CLIENT_DATA = 16,
    EVENT_WEATHER_MODE = 17,
    AIRPORT_LIST = 18,
    VOR_LIST = 19,
    NDB_LIST = 20,
    WAYPOINT_LIST = 21,
    EVENT_MULTIPLAYER_SERVER_STARTED = 22,
    EVENT_MULTIPLAYER_CLIENT_STARTED = 23,
    EVENT_MULTIPLAYER_SESSION_ENDED = 24,
    EVENT_RACE_END = 25,
    EVENT_RACE_LAP = 26
  }
  /// <summary>
  /// This struct has no Pack setting, so default alignment applies. Payload takes bytes 0–249,
  /// Header 250–253, Sequence 254, Flags 256 and Kind 258. A padding byte at 259 puts Checksum on
  /// an even offset at 260, so the total is 262 bytes. Payload is declared first, so its bytes come
  /// before Header in the marshaled form.
  /// </summary>
  internal struct LargePacketBuffer {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
    public byte[] Payload;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] Header;

    public ushort Sequence;

    public ushort Flags;

    public byte Kind;

    public ushort Checksum;
  }
  /// <summary>
  /// Pending is 0, so a default AsyncStatus reads as not yet finished rather than as any final
  /// outcome.
  /// </summary>
  internal enum AsyncStatus {
    Pending = 0,
    Succeeded = 1,
    Faulted = 2,
    Canceled = 3
  }
}
