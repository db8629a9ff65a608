/*
 * Declares contracts and data layouts with no method bodies: a leveled logger and the sink beneath
 * it, small interfaces for clocks, timestamps, dirty checks, XML persistence and start/stop, two
 * collection interfaces, and byte-packed structs. Implementers supply all behaviour and any call
 * order. The structs use Pack = 1 or explicit offsets, so their field order and offsets define a
 * byte format and must not be rearranged.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	/// <summary>
	/// Five levels, Debug through Fatal, each declare the same seven members: a message, a message
	/// with exception, and five format overloads. The one-to-three-argument overloads avoid the
	/// array allocation that a params call makes, and the IFormatProvider overload controls
	/// culture-specific formatting.
	/// </summary>
	internal interface ILogger : ILogCore
	{
		void Debug(object message);

		void Debug(object message, Exception exception);

		void DebugFormat(string format, params object[] args);

		void DebugFormat(string format, object arg0);

		void DebugFormat(string format, object arg0, object arg1);

		void DebugFormat(string format, object arg0, object arg1, object arg2);

		void DebugFormat(IFormatProvider provider, string format, params object[] args);

		void Info(object message);

		void Info(object message, Exception exception);

		void InfoFormat(string format, params object[] args);

		void InfoFormat(string format, object arg0);

		void InfoFormat(string format, object arg0, object arg1);

		void InfoFormat(string format, object arg0, object arg1, object arg2);

		void InfoFormat(IFormatProvider provider, string format, params object[] args);

		void Warn(object message);

		void Warn(object message, Exception exception);

		void WarnFormat(string format, params object[] args);

		void WarnFormat(string format, object arg0);

		void WarnFormat(string format, object arg0, object arg1);

		void WarnFormat(string format, object arg0, object arg1, object arg2);

		void WarnFormat(IFormatProvider provider, string format, params object[] args);

		void Error(object message);

		void Error(object message, Exception exception);

		void ErrorFormat(string format, params object[] args);

		void ErrorFormat(string format, object arg0);

		void ErrorFormat(string format, object arg0, object arg1);

		void ErrorFormat(string format, object arg0, object arg1, object arg2);

		void ErrorFormat(IFormatProvider provider, string format, params object[] args);

		void Fatal(object message);

		void Fatal(object message, Exception exception);

		void FatalFormat(string format, params object[] args);

		void FatalFormat(string format, object arg0);

		void FatalFormat(string format, object arg0, object arg1);

		void FatalFormat(string format, object arg0, object arg1, object arg2);

		void FatalFormat(IFormatProvider provider, string format, params object[] args);
	}

	public interface IAircraftInfo
	{
		string Title
		{
			get;
		}

		bool IsValid
		{
			get;
		}

		string Identifier
		{
			get;
		}
	}

	/// <summary>
	/// The tick unit is not fixed here, so values from different implementations should not be
	/// compared directly.
	/// </summary>
	internal interface IClockSource
	{
		long GetElapsedTicks();
	}

	internal interface ITimeSink
	{
		void ApplyTimeStamp(long timeStamp);
	}

	internal interface IDirtyTracker
	{
		bool IsDirty();
	}

	/// <summary>
	/// The first Log overload takes the caller's declaring type, which log4net uses as the boundary
	/// for locating the call site, and the second forwards a ready-built LoggingEvent. IsEnabledFor
	/// lets callers skip building messages for disabled levels.
	/// </summary>
	internal interface ILogSink
	{
		void Log(Type callerStackBoundaryDeclaringType, LogContext2 level, object message, Exception exception);

		void Log(log4net.Core.LoggingEvent logEvent);

		bool IsEnabledFor(LogContext2 level);
	}

	/// <summary>
	/// ToXmlNode receives both the element name and the parent. Whether the new node is attached to
	/// the parent is left to the implementation.
	/// </summary>
	public interface IXmlPersistable
	{
		bool IsReady();

		object GetSnapshot();

		System.Xml.Linq.XElement ToXmlNode(string name, System.Xml.Linq.XElement parent);
	}

	public interface ILifecycle
	{
		void Start();

		void Stop();
	}

	/// <summary>
	/// Members other than pinRestricted are distinct single bits, so they can be OR-ed through
	/// casts even without [Flags]; for example, digitalInput | analogInput is 0x0A. Because
	/// pinRestricted is 0, HasFlag(pinRestricted) is true for every value, so test it with ==
	/// instead.
	/// </summary>
	internal enum PinCapabilities
	{
		pinRestricted = 0x00,
		pinNotAvailable = 0x01,
		digitalInput = 0x02,
		digitalOutput = 0x04,
		analogInput = 0x08,
		analogOutput = 0x10,
		triggeredInput = 0x20,
		digitalCounter = 0x40,
		invertPin = 0x80,
		PWMoutput = 0x100,
		MF_AnalogInput = 0x200
	}

	/// <summary>
	/// With Pack = 1 the unmanaged size is 57 bytes: the 55-byte inline array followed by two
	/// single bytes. Padding must hold exactly 55 elements when the struct is marshalled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ReservedBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public byte[] Padding;

		public byte ReservedA;

		public byte ReservedB;
	}

	/// <summary>
	/// The out modifier makes this covariant, so an ICountedSequence&lt;string&gt; can be passed
	/// where an ICountedSequence&lt;object&gt; is expected.
	/// </summary>
	internal interface ICountedSequence<out T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
	{
		int Count
		{
			get;
		}
	}

	/// <summary>
	/// The interface extends only read-only interfaces, yet each mutator returns an
	/// IMutableDictionary. Callers should continue with the returned instance, since whether it is
	/// the same object is up to the implementation.
	/// </summary>
	internal interface IMutableDictionary<TKey, TValue> : System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.IEnumerable
	{
		IMutableDictionary<TKey, TValue> Clear();

		IMutableDictionary<TKey, TValue> Add(TKey key, TValue value);

		IMutableDictionary<TKey, TValue> AddRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> pairs);

		IMutableDictionary<TKey, TValue> SetItem(TKey key, TValue value);

		IMutableDictionary<TKey, TValue> SetItems(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>> items);

		IMutableDictionary<TKey, TValue> RemoveKeys(System.Collections.Generic.IEnumerable<TKey> keys);

		IMutableDictionary<TKey, TValue> Remove(TKey key);

		bool ContainsPair(System.Collections.Generic.KeyValuePair<TKey, TValue> pair);

		bool TryFindKey(TKey equalKey, out TKey actualKey);
	}

	/// <summary>
	/// With Pack = 1 the struct is 20 bytes: floats at offsets 0, 4 and 8, Index at 12 and Status
	/// at 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedSample
	{
		public float ValueX;
		public float ValueY;
		public float ValueZ;
		public int Index;
		public uint Status;
	}

	/// <summary>
	/// ID fills bytes 6–7 of the 8-byte struct while head starts at 0. If PacketHeader were larger
	/// than six bytes, its tail would share memory with ID.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct ControlPacket
	{
		[FieldOffset(0)] public PacketHeader head;
		[FieldOffset(6)] public short ID;
	}

	/// <summary>
	/// Fields sit back to back without alignment. bits starts at 6, TrimSpeed takes 17–18, and ten
	/// 4-byte fields follow from 19 in steps of 4, so dynamic_band takes 55–58 and ends exactly at
	/// the declared Size of 59. Like ControlPacket, it puts head at offset 0.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 59)]
	public struct TorqueTrimState
	{
		[FieldOffset(0)] public PacketHeader head;
		[FieldOffset(6)] public AutopilotSwitches bits;
		[FieldOffset(17)] public short TrimSpeed;
		[FieldOffset(19)] public float TorqueScale;
		[FieldOffset(23)] public int PositionSetpoint;
		[FieldOffset(27)] public int TargetVelocity;
		[FieldOffset(31)] public float Frequency;
		[FieldOffset(35)] public float T_Amplitude;
		[FieldOffset(39)] public int T_DifferenceWeakener;
		[FieldOffset(43)] public int P_Amplitude;
		[FieldOffset(47)] public float TorqueCoefficient;
		[FieldOffset(51)] public int static_band;
		[FieldOffset(55)] public int dynamic_band;
	}

	/// <summary>
	/// Two ints packed into 8 bytes. Each field carries a FieldDescription with a name string and
	/// the type string "Enum", though the field itself is stored as an int.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TurbineTankSelectors
	{
		[FieldDescription("Turb eng tank selector:1", "Enum")]
		public int Tank1Selector;
		[FieldDescription("Turb eng tank selector:2", "Enum")]
		public int Tank2Selector;
	}

	/// <summary>
	/// Values run from 0 to 66 without gaps, so an int maps to a member by direct cast. An int
	/// outside that range still casts but matches no named member, which Enum.IsDefined detects.
	/// </summary>
	internal enum AtcAircraftState: int
	{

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
}
