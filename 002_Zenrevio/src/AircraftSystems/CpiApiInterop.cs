/*
 * Declares value types that mirror native memory layouts for interop marshaling, integer enums,
 * and small interfaces for activation, naming, values, positioning, message handling, service
 * lookup and reset. The structs keep sequential field order, so the declared order is the native
 * order. Embedded arrays are fixed-length inline runs rather than references. Enum values cross
 * the boundary as plain integers, so their numbering must stay as declared.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	/// <summary>
	/// Without a StructLayout attribute the default sequential layout with default packing applies,
	/// so reordering or inserting a field shifts every later offset, and the sizes of nested
	/// structs feed directly into this one.
	/// </summary>
	internal struct ConfigurationBlock
	{
		public SessionRecord Header;

		/// <summary>
		/// Marshaled inline as exactly 55 elements, so the managed array's length must match 55
		/// when this struct is passed to native code.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public SegmentEntry[] Segments;

		/// <summary>
		/// Same inline rule as Segments, with 26 entries laid out right after them.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
		public PacketHeader[] Tracks;

		public PacketBlock Mode;

		public ProbeResult Limits;

		/// <summary>
		/// Two inline entries; the same fixed-length rule applies.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public StatusBlock2[] Groups;

		public _tutzhor06KWBILetAzRbItFTEe0 Flags;

		public byte StatusByte;

		public byte ModeByte;

		public byte LevelByte;

		public byte CountByte;

		/// <summary>
		/// The final ten bytes of the block; the managed array must hold exactly ten.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] RawBytes;
	}
	/// <summary>
	/// With default packing each ushort aligns to 2, which the two leading bytes already satisfy,
	/// so the offsets are 0, 1, 2, 4, 6 and 7, giving 8 bytes with no padding.
	/// </summary>
	internal struct ChannelLayout
	{
		public byte Channel1;

		public byte Channel2;

		public ushort WidthUnits;

		public ushort HeightUnits;

		public byte Depth;

		public byte Tag;
	}
	/// <summary>
	/// Pack = 1 removes padding. The three doubles fill 24 bytes, Flags sits at 24, Heading at 28
	/// and Speed at 36, for 44 bytes in total. With default packing Heading would move to 32 and
	/// the size would grow to 48, so the native side must expect the packed form.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PositionData
	{
		public double Latitude;

		public double Longitude;

		public double Altitude;

		public uint Flags;

		public double Heading;

		public double Speed;
	}
	/// <summary>
	/// Every field is 4 bytes, so Pack = 1 changes nothing here: the offsets are 0, 4, 8, 12 and
	/// 16, and the size is 20.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct VectorSample
	{
		public float X;

		public float Y;

		public float Z;

		public int Index;

		public uint Stamp;
	}
	/// <summary>
	/// The values are explicit and contiguous from 0 to 66. They travel as raw integers, so each
	/// number must stay paired with its name; add new states at the end rather than renumbering.
	/// </summary>
	internal enum AtcAircraftState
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
	/// <summary>
	/// Implicit values 0, 1 and 2 follow declaration order, so reordering the members changes their
	/// integers.
	/// </summary>
	internal enum OptionSet
	{
		Primary,
		Secondary,
		Tertiary
	}
	/// <summary>
	/// Values run from 0 to 5 from least to most dense, so a numeric comparison follows density.
	/// </summary>
	internal enum TrafficDensity
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
	/// <summary>
	/// INIT_PARKED is 0 and is therefore what an uninitialized field of this type holds.
	/// </summary>
	internal enum InitState
	{
		INIT_PARKED,
		INIT_ENROUTE
	}
	internal interface IActivatable
	{
		void ActivateOptions();
	}
	/// <summary>
	/// AnyCpu is 0, the default value of this enum.
	/// </summary>
	internal enum TargetPlatform
	{
		AnyCpu,
		X86,
		X64,
		Arm,
		Arm64
	}
	internal interface INamed
	{
		string Name
		{
			get;
			set;
		}
	}
	internal interface IValueHolder
	{
		object Value
		{
			get;
		}
	}
	internal interface IPositionSetter
	{
		void SetPosition(long p0);
	}
	/// <summary>
	/// Both members take and return untyped objects, so implementers must cast their arguments
	/// themselves.
	/// </summary>
	internal interface IMessageHandler
	{
		void Dispatch(object p0, object p1);

		object Transform(object p0);
	}
	/// <summary>
	/// Resolve maps a Type to an IStatusReporter. This interface and IResettable2 are public, while
	/// every other declaration in the file is internal.
	/// </summary>
	public interface IServiceResolver
	{
		IStatusReporter Resolve(Type p0);
	}
	public interface IResettable2
	{
		void Reset();
	}
}
