/*
 * Declares the bridge's shared contracts and data shapes, and none of the types has a method body.
 * The interfaces cover state exchange, read-only list queries, object transforms, error-aware
 * runners, availability and readiness probes, modules and token-based callback channels. The enums
 * cover flight, approach, ATC, motion, axis, hardware, light and switch states. The structs fix
 * their byte form for native marshalling through explicit offsets, packing or fixed-size inline
 * arrays, so reordering or resizing a field changes the bytes another side reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	internal interface IStateChannel
	{
		void SetState(StateSnapshot state, bool flag);

		StateSnapshot GetState();
	}

	/// <summary>
	/// Unknown is 0, so a field of this type that was never assigned reads as Unknown.
	/// </summary>
	internal enum ClientKind
	{
		Unknown = 0,
		Object = 1,
		Client = 2
	}

	internal enum ApproachLeg
	{
		DOWNWIND = 0,
		BASE = 1,
		STRAIGHT_IN = 2
	}

	/// <summary>
	/// IEnumerable&lt;T&gt; and IReadOnlyCollection&lt;T&gt; are already implied by
	/// IReadOnlyList&lt;T&gt;. The added members follow the read-only query shapes of
	/// List&lt;T&gt;, except that Select, GetRange and FindAll return RangeView instead of a list.
	/// </summary>
	internal interface IReadOnlyListView<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		RangeView<TResult> Select<TResult>(Func<T, TResult> selector);

		void ForEach(Action<T> action);

		RangeView<T> GetRange(int index, int count);

		void CopyTo3(T[] array);

		void CopyTo(T[] array, int arrayIndex);

		void CopyTo2(int index, T[] array, int arrayIndex, int count);

		bool Exists(Predicate<T> match);

		T Find(Predicate<T> match);

		RangeView<T> FindAll(Predicate<T> match);

		int FindIndex(Predicate<T> match);

		int FindIndex(int startIndex, Predicate<T> match);

		int FindIndex(int startIndex, int count, Predicate<T> match);

		T FindLast(Predicate<T> match);

		int FindLastIndex(Predicate<T> match);

		int FindLastIndex(int startIndex, Predicate<T> match);

		int FindLastIndex(int startIndex, int count, Predicate<T> match);

		bool TrueForAll(Predicate<T> match);

		int BinarySearch(T item);

		int BinarySearch(T item, IComparer<T> comparer);

		int BinarySearch(int index, int count, T item, IComparer<T> comparer);
	}

	/// <summary>
	/// Size 256 with the only field at offset 128 places Value at the middle of the struct. That
	/// leaves 128 bytes before it and 120 after it, so anything stored next to this struct lies at
	/// least that far from Value.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 256)]
	internal struct CacheLinePad
	{
		[FieldOffset(128)]
		internal long Value;
	}

	internal interface IObjectTransform
	{
		void Dispatch(object source, object target);

		object Transform(object value);
	}

	internal interface IErrorAwareRunner
	{
		void Run();

		void HandleError(Exception exception);
	}

	[Flags]
	public enum TagOption
	{
		DEFAULT = 0,
		TAGGED = 1
	}

	public interface IAvailabilityProbe
	{
		bool IsAvailable();

		bool IsActive();
	}

	/// <summary>
	/// Size 0x000B is 11 bytes: eight one-byte booleans at offsets 0 to 7, then resByte at 8 and
	/// resWord at 9. UnmanagedType.U1 makes each bool a single byte instead of the default
	/// four-byte marshalled bool.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 0x000B)]
	public struct PanelButtonState
	{
		[FieldOffset(0)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbTrimDn;

		[FieldOffset(1)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbTrimUp;

		[FieldOffset(2)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbAutoPilot;

		[FieldOffset(3)]
		[MarshalAs(UnmanagedType.U1)]
		public bool PbPushToTalk;

		[FieldOffset(4)]
		[MarshalAs(UnmanagedType.U1)]
		public bool autopilotOff;

		[FieldOffset(5)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Flag5;

		[FieldOffset(6)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Flag6;

		[FieldOffset(7)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Drive_Fault;

		[FieldOffset(8)]
		public byte resByte;

		/// <summary>
		/// The short starts at the odd offset 9 and fills bytes 9 and 10, so it ends exactly at the
		/// declared size of 11.
		/// </summary>
		[FieldOffset(9)]
		public short resWord;
	}

	public enum ConnectorKind
	{
		GENERIC_V2,
		AWS,
		RDOnly
	}

	/// <summary>
	/// Each member after access_IO is a separate bit, so values can be OR-ed into an access mask
	/// even though the enum has no Flags attribute.
	/// </summary>
	internal enum HardwareAccess
	{
		access_IO = 1,
		/// <summary>
		/// With no initializer, access_analogIn takes access_IO + 1, which is 2 and fits the
		/// power-of-two pattern.
		/// </summary>
		access_analogIn,
		access_PWMOut = 4,
		access_MatrixKB = 8,
		access_I2CMatrixKB = 16,
		access_I2CMatrixKBLED = 32,
		access_LEDMatrix = 64,
		access_PoExtBus = 128,
		access_Encoders = 256,
		access_Counters = 512,
		access_LCD = 1024,
		access_Sensors = 2048,
		access_PoIL = 4096,
		access_PoILcore = 8192
	}

	internal interface ISimEventHandler : IComposable
	{
		void Handle(IComposable component);

		string Resolve(string value);
	}

	/// <summary>
	/// Include is 0, meaning neither bit is set. IgnoreAndPopulate equals Ignore | Populate, which
	/// is 1 | 2 = 3.
	/// </summary>
	[Flags]
	public enum PopulateMode
	{
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}

	/// <summary>
	/// Default sequential layout gives two ints followed by inline arrays. The marshalled fields
	/// take 4 + 4 + 6×4 + 6 = 38 bytes.
	/// </summary>
	internal struct ChannelRecord
	{
		public int FirstInt;

		public int SecondInt;

		/// <summary>
		/// ByValArray embeds the array inline with a fixed length of 6 instead of marshalling a
		/// pointer to it.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public int[] IntSlots;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] ByteSlots;
	}

	/// <summary>
	/// Values are grouped by range. Running states are 0 to 3 and jogging is 10 to 11. Homing is 20
	/// to 21 and probing 30 to 32. Stops are 100 and up, where 100 to 102 follow on from each other
	/// and peSTOP_NOT_READY is fixed at 110.
	/// </summary>
	internal enum MotionState
	{
		peSTOPPED,
		peINTERNAL,
		peBUFFER,
		peRUNNING,
		peJOGGING = 10,
		peSTOPPING,
		peHOME = 20,
		peHOMING,
		pePROBECOMPLETE = 30,
		pePROBE,
		pePROBEERROR,
		peSTOP_LIMIT = 100,
		peSTOP_EMERGENCY,
		peSTOP_BUFFER_UNDERFLOW,
		peSTOP_NOT_READY = 110
	}

	/// <summary>
	/// Pack = 1 removes all padding, so the struct is exactly 4×2 + 3×2 + 2 + 3×2 = 22 bytes and
	/// field order sets the offsets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedHeader
	{
		public ushort Word1;

		public ushort Word2;

		public ushort Word3;

		public ushort Word4;

		public short Short1;

		public short Short2;

		public short Short3;

		public byte Byte1;

		public byte Byte2;

		/// <summary>
		/// With no padding, Word5 starts at byte 16: 8 bytes of words, then 6 of shorts, then 2
		/// single bytes.
		/// </summary>
		public ushort Word5;

		public ushort Word6;

		public ushort Word7;
	}

	/// <summary>
	/// Inside the FlightSimBridge namespace this delegate hides System.Threading.WaitCallback, so
	/// an unqualified WaitCallback there names this type. Its shape is a pointer parameter plus an
	/// int flag.
	/// </summary>
	internal delegate void WaitCallback(IntPtr lpParameter, int TimerOrWaitFired);

	/// <summary>
	/// These members have no initializers, so their values come from their position, starting at 0.
	/// Inserting or reordering a member shifts every later value.
	/// </summary>
	internal enum AtcMessageStatus
	{
		SIMCONNECT_ATC_MSG_STATUS_SENT,
		SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
		SIMCONNECT_ATC_MSG_STATUS_REJECTED,
		SIMCONNECT_ATC_MSG_STATUS_RECEIVED
	}

	internal enum HitShape
	{
		None,
		Rectangle,
		Path
	}

	internal enum OverflowMode
	{
		Wait,
		DropNewest,
		DropOldest,
		DropWrite
	}

	/// <summary>
	/// Backed by byte, so a value takes a single byte when stored or marshalled.
	/// </summary>
	internal enum FeedbackMode : byte
	{
		FEEDBACK_MODE_NONE,
		FEEDBACK_MODE_ANALOG,
		FEEDBACK_MODE_TACHOMETER
	}

	internal enum VersionMarker
	{
		version = 8
	}

	public enum LightMode
	{
		NORMAL,
		SETUP,
		LIGHTTEST
	}

	internal enum BlockKind
	{
		BEGIN,
		IF,
		ELSE
	}

	public enum ConstructorPolicy
	{
		Default,
		AllowNonPublicDefaultConstructor
	}

	internal enum FlushMode
	{
		None,
		Partial,
		Sync,
		Full,
		Finish
	}

	/// <summary>
	/// Tag followed by an inline array of 8 bytes gives 9 bytes, because nothing wider than one
	/// byte forces padding.
	/// </summary>
	internal struct SyncRecord
	{
		public byte Tag;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;
	}

	public enum FlightPhase
	{
		PreFlight,
		Takeoff,
		Climb,
		Cruise,
		Descent,
		Approach,
		GA,
		Done
	}

	public enum SwitchState
	{
		OFF,
		ON
	}

	public interface IReadyCheck
	{
		bool IsReady();
	}

	public interface IModule
	{
		void Reset();

		string GetLabel();

		bool TryApply(string value);
	}

	public enum AudioSource
	{
		None,
		Headset,
		Speaker,
		VHF1,
		VHF2
	}

	/// <summary>
	/// T appears only as the return type of Cancel, which allows the out variance. A channel of a
	/// derived type can therefore be used where a channel of its base type is expected.
	/// </summary>
	internal interface IAsyncCallbackChannel<out T>
	{
		TaskState Lookup(short token);

		void Post(Action<object> continuation, object state, short token, ChannelOptions options);

		T Cancel(short token);
	}

	internal interface IAsyncCallbackChannel
	{
		TaskState Lookup(short token);

		void Cancel(short token);

		void Post(Action<object> continuation, object state, short token, ChannelOptions options);
	}

	/// <summary>
	/// None takes 0, and Bit0 and Bit1 take 1 and 2 by auto-increment. Every other single-bit
	/// member is set explicitly, up to Bit31 = 2147483648, which needs the uint backing type.
	/// </summary>
	[Flags]
	internal enum BitFlags : uint
	{
		None,
		Bit0,
		Bit1,
		Bit2 = 4U,
		/// <summary>
		/// 6 is Bit1 | Bit2, that is 2 | 4.
		/// </summary>
		Bits1And2 = 6U,
		Bit3 = 8U,
		Bit4 = 16U,
		Bit5 = 32U,
		Bit6 = 64U,
		Bit7 = 128U,
		Bit8 = 256U,
		Bit9 = 512U,
		Bit10 = 1024U,
		Bit11 = 2048U,
		Bit12 = 4096U,
		Bit13 = 8192U,
		Bit14 = 16384U,
		Bit15 = 32768U,
		Bit16 = 65536U,
		Bit17 = 131072U,
		Bit18 = 262144U,
		Bit19 = 524288U,
		Bit20 = 1048576U,
		Bit21 = 2097152U,
		Bit22 = 4194304U,
		Bit23 = 8388608U,
		Bit24 = 16777216U,
		Bit25 = 33554432U,
		Bit26 = 67108864U,
		Bit27 = 134217728U,
		Bit28 = 268435456U,
		Bit29 = 536870912U,
		Bit30 = 1073741824U,
		Bit31 = 2147483648U,
		Combo1 = 36352U,
		Combo2 = 302182720U,
		Combo3 = 641728512U,
		Combo4 = 33685760U
	}

	internal enum ParkingMode
	{
		NONE,
		PARKING,
		RUNWAY
	}

	internal enum GfefisSwitch
	{
		GFEFIS_SW_1 = 1,
		/// <summary>
		/// With no initializer, GFEFIS_SW_2 follows GFEFIS_SW_1 and becomes 2, matching the
		/// one-bit-per-switch pattern.
		/// </summary>
		GFEFIS_SW_2,
		GFEFIS_SW_3 = 4,
		GFEFIS_SW_4 = 8,
		GFEFIS_SW_5 = 16,
		GFEFIS_SW_6 = 32,
		GFEFIS_SW_7 = 64,
		GFEFIS_SW_8 = 128,
		GFEFIS_SW_9 = 256,
		GFEFIS_SW_10 = 512,
		GFEFIS_SW_11 = 1024,
		GFEFIS_SW_12 = 2048,
		GFEFIS_SW_13 = 4096,
		GFEFIS_SW_14 = 8192,
		GFEFIS_SW_15 = 16384,
		GFEFIS_SW_16 = 32768,
		/// <summary>
		/// 15 = 1 + 2 + 4 + 8 covers GFEFIS_SW_1 to GFEFIS_SW_4. 240 = 16 + 32 + 64 + 128 covers
		/// GFEFIS_SW_5 to GFEFIS_SW_8.
		/// </summary>
		GFEFIS_MASK_SEL1 = 15,
		GFEFIS_MASK_SEL2 = 240
	}

	/// <summary>
	/// After axBUFFER = 5, the next jump is axHOME = 10, and the homing and probing members count
	/// on from it as 11 to 16. axERROR is 20 and axLIMIT is 30.
	/// </summary>
	internal enum AxisState
	{
		axSTOPPED,
		axREADY,
		axRUNNING,
		axBUFFER = 5,
		axHOME = 10,
		axHOMINGSTART,
		axHOMINGSEARCH,
		axHOMINGBACK,
		axPROBED,
		axPROBESTART,
		axPROBESEARCH,
		axERROR = 20,
		axLIMIT = 30
	}

	internal enum NavMode
	{
		NONE,
		OWNNAV,
		VECTORS_ROUTE,
		VECTORS_INTERCEPT_LEFT,
		VECTORS_INTERCEPT_RIGHT
	}

	/// <summary>
	/// Default and Never share the value 0, so the two are equal and cannot be told apart once
	/// stored.
	/// </summary>
	internal enum NullInclusion
	{
		Default = 0,
		Never = 0,
		AsNecessary = 1,
		Always = 2
	}

	/// <summary>
	/// Every member here is auto-numbered from 0 in order, so the position of each member is its
	/// value.
	/// </summary>
	internal enum AtcAircraftState
	{
		SIMCONNECT_ATC_ACSTATE_NONE,
		SIMCONNECT_ATC_ACSTATE_PRETAXI_CLEARANCE,
		SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
		SIMCONNECT_ATC_ACSTATE_CTAF_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_ATIS,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_VFR_NOATIS,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_OUT_IFR,
		SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_TAXIING_OUT,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI,
		SIMCONNECT_ATC_ACSTATE_TOWER_HOLDSHORT_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_TAKEOFF_POSITION_AND_HOLD_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_TAKEOFF_CLEARANCE_READBACK,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_TAKEOFF,
		SIMCONNECT_ATC_ACSTATE_TOWER_DEPARTING,
		SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE_CONTACT,
		SIMCONNECT_ATC_ACSTATE_VFR_ENROUTE,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_SQUAWK,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_FF,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_RADAR_CONTACT_TRANSITION,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_LEAVING_AIRSPACE_NOFF,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_BC,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_TRANSITION_CLEARANCE_CLASS_D,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_INFLIGHT_IFR_CLEARANCE,
		SIMCONNECT_ATC_ACSTATE_INFLIGHT_IFR_CLEARANCE_WAIT_FOR_READBACK_GOOD,
		SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CANCEL_IFR,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_VECTOR,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_INCREASE,
		SIMCONNECT_ATC_ACSTATE_CRUISING_ALTITUDE_DECREASE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_APPROACH_TRANSITION_ARRIVAL_EXPECT,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED,
		SIMCONNECT_ATC_ACSTATE_ARRIVAL_CLEARED_FULL_PROCEDURE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_AIRPORT_LANDING,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER,
		SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT,
		SIMCONNECT_ATC_ACSTATE_TOWER_CONTACT_IFR,
		SIMCONNECT_ATC_ACSTATE_TOWER_TRANSITION,
		SIMCONNECT_ATC_ACSTATE_TOWER_PATTERN_ENTRY,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_PATTERN_ENTRY,
		SIMCONNECT_ATC_ACSTATE_TOWER_LANDING,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_LANDING,
		SIMCONNECT_ATC_ACSTATE_TOWER_HANDOFF_GROUND,
		SIMCONNECT_ATC_ACSTATE_TOWER_CLEARED_TO_LAND,
		SIMCONNECT_ATC_ACSTATE_GO_AROUND_ACKNOWLEDGE,
		SIMCONNECT_ATC_ACSTATE_AGENT_HANDOFF_TOWER_MISSED_APPROACH,
		SIMCONNECT_ATC_ACSTATE_AGENT_CONTACT_MISSED_APPROACH,
		SIMCONNECT_ATC_ACSTATE_CTAF_LANDING_TYPE,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING_TYPE,
		SIMCONNECT_ATC_ACSTATE_CTAF_LANDING,
		SIMCONNECT_ATC_ACSTATE_DYNAMIC_RUNWAY_CTAF_LANDING,
		SIMCONNECT_ATC_ACSTATE_REQUEST_TAXI_CLEARANCE_IN,
		SIMCONNECT_ATC_ACSTATE_TAXI_CLEARANCE_IN_READBACK,
		SIMCONNECT_ATC_ACSTATE_TAXIING_IN,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_HOLD_POSITION_IN,
		SIMCONNECT_ATC_ACSTATE_ACKNOWLEDGE_CONTINUE_TAXI_IN
	}
}
