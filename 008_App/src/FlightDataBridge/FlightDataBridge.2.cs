/*
 * Declares the shared enums, bit-flag sets, fixed-layout structs, interfaces and a delegate used
 * elsewhere in the namespace; nothing here has a method body, so behaviour comes from whoever
 * implements or consumes these types. The three structs pin their byte layout with sequential
 * packing or explicit offsets, so their fields sit at known positions when marshaled to unmanaged
 * memory. Enums without explicit values number their members by declaration order, so reordering
 * or inserting members changes the stored numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge {
	[Flags]
	internal enum UsageFlags {
		/// <summary>
		/// Default is 1|2|4 = 7, combining Access, Assign and the fixed-signature bit; the 0b1000
		/// bit is left out of it.
		/// </summary>
		Default = 0b111,
		Access = 0b1,
		Assign = 0b10,
		InstantiatedWithFixedConstructorSignature = 0b100,
		InstantiatedNoFixedConstructorSignature = 0b1000
	}
	internal enum DistanceBand {
		Near,
		Center,
		Far
	}
	internal enum ConnectionErrorCode {
		Unknown,
		Timeout,
		VersionMismatch
	}
	internal enum DisplayColor {
		SCROLL_BLACK,
		SCROLL_WHITE,
		SCROLL_RED,
		SCROLL_GREEN,
		SCROLL_BLUE,
		SCROLL_YELLOW,
		SCROLL_MAGENTA,
		SCROLL_CYAN,
		/// <summary>
		/// Setting 256 restarts numbering, so PRINT_WHITE is 257 through PRINT_CYAN at 263; each
		/// PRINT value equals its SCROLL counterpart plus 256, e.g. PRINT_RED 258 = 256 |
		/// SCROLL_RED 2.
		/// </summary>
		PRINT_BLACK = 256,
		PRINT_WHITE,
		PRINT_RED,
		PRINT_GREEN,
		PRINT_BLUE,
		PRINT_YELLOW,
		PRINT_MAGENTA,
		PRINT_CYAN,
		MENU = 512
	}
	/// <summary>
	/// With Pack = 1 and three doubles the struct is 24 bytes: X at offset 0, Y at 8, Z at 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3D {
		public double X;
		public double Y;
		public double Z;
	}
	internal interface IMatcher<T0, T1> {
		bool Matches(T1 p0);
	}
	internal enum GoalStatus {
		GOAL_PENDING,
		GOAL_COMPLETED,
		GOAL_FAILED
	}
	/// <summary>
	/// Values run implicitly from INVALID = 0 to MAX = 28, which sits one past WSTRINGV at 27.
	/// </summary>
	internal enum DataType {
		INVALID,
		INT32,
		INT64,
		FLOAT32,
		FLOAT64,
		STRING8,
		STRING32,
		STRING64,
		STRING128,
		STRING256,
		STRING260,
		STRINGV,
		INITPOSITION,
		MARKERSTATE,
		WAYPOINT,
		LATLONALT,
		XYZ,
		PBH,
		OBSERVER,
		OBJECT_DAMAGED_BY_WEAPON,
		VIDEO_STREAM_INFO,
		WSTRING8,
		WSTRING32,
		WSTRING64,
		WSTRING128,
		WSTRING256,
		WSTRING260,
		WSTRINGV,
		MAX
	}
	internal enum DataOperation {
		Read,
		Create,
		Update
	}
	internal interface IObjectProcessor {
		void Dispatch(object p0, object p1);
		object Transform(object p0);
	}
	internal enum AtcFacility {
		NONE,
		ATIS,
		CLEARANCEDELIVERY,
		GROUND,
		TOWER,
		CENTER,
		APPROACH,
		DEPARTURE,
		FSS,
		CTAF,
		ASOS
	}
	[Flags]
	internal enum AiWaypointFlags {
		NONE = 0,
		/// <summary>
		/// Bits 1 and 2 are unassigned; the high members are single bits 20, 21 and 22, so
		/// SPEED_REQUESTED | ON_GROUND gives 0x100004.
		/// </summary>
		SPEED_REQUESTED = 4,
		THROTTLE_REQUESTED = 8,
		COMPUTE_VERTICAL_SPEED = 16,
		ALTITUDE_IS_AGL = 32,
		ON_GROUND = 0x100000,
		REVERSE = 0x200000,
		WRAP_TO_FIRST = 0x400000
	}
	internal enum ParkingType {
		SIMCONNECT_PARKING_TYPE_NONE,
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
	}
	internal interface IReadyCheck {
		bool IsReady();
	}
	internal enum FlightPhase {
		PreFlight,
		Takeoff,
		Climb,
		Cruise,
		Descent,
		Approach,
		GA,
		Done
	}
	internal interface IFluentSequence<T0> : global::System.Collections.Generic.IEnumerable<T0>, global::System.Collections.IEnumerable {
		IFluentSequence<T0> Snapshot();
		IFluentSequence<T0> Append(T0 p0);
		IFluentSequence<T0> Shuffle();
		T0 Pop();
	}
	[Flags]
	internal enum TagMode {
		DEFAULT = 0,
		TAGGED = 1
	}
	internal enum SurfaceType {
		SIMCONNECT_SURFACE_TYPE_CONCRETE,
		SIMCONNECT_SURFACE_TYPE_GRASS,
		SIMCONNECT_SURFACE_TYPE_WATER,
		SIMCONNECT_SURFACE_TYPE_GRASS_BUMPY,
		SIMCONNECT_SURFACE_TYPE_ASPHALT,
		SIMCONNECT_SURFACE_TYPE_SHORT_GRASS,
		SIMCONNECT_SURFACE_TYPE_LONG_GRASS,
		SIMCONNECT_SURFACE_TYPE_HARD_TURF,
		SIMCONNECT_SURFACE_TYPE_SNOW,
		SIMCONNECT_SURFACE_TYPE_ICE,
		SIMCONNECT_SURFACE_TYPE_URBAN,
		SIMCONNECT_SURFACE_TYPE_FOREST,
		SIMCONNECT_SURFACE_TYPE_DIRT,
		SIMCONNECT_SURFACE_TYPE_CORAL,
		SIMCONNECT_SURFACE_TYPE_GRAVEL,
		SIMCONNECT_SURFACE_TYPE_OIL_TREATED,
		SIMCONNECT_SURFACE_TYPE_STEEL_MATS,
		SIMCONNECT_SURFACE_TYPE_BITUMINUS,
		SIMCONNECT_SURFACE_TYPE_BRICK,
		SIMCONNECT_SURFACE_TYPE_MACADAM,
		SIMCONNECT_SURFACE_TYPE_PLANKS,
		SIMCONNECT_SURFACE_TYPE_SAND,
		SIMCONNECT_SURFACE_TYPE_SHALE,
		SIMCONNECT_SURFACE_TYPE_TARMAC,
		SIMCONNECT_SURFACE_TYPE_WRIGHT_FLYER_TRACK,
		/// <summary>
		/// LAST takes the implicit value 25, one past WRIGHT_FLYER_TRACK at 24, while UNKNOWN and
		/// UNDEFINED jump to 254 and 255.
		/// </summary>
		SIMCONNECT_SURFACE_TYPE_LAST,
		SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
		SIMCONNECT_SURFACE_TYPE_UNDEFINED = 255
	}
	internal interface ILogWriter {
		void WriteLog(global::System.Diagnostics.TraceLevel p0, string p1, Exception p2);
	}
	internal static class NetworkLimits {
		internal const int DefaultBufferSize = 128;
	}
	internal enum UpdatePolicy {
		Always,
		OnChanged
	}
	/// <summary>
	/// Explicit offsets fix the size at 11 bytes: eight one-byte bools at 0 to 7, a byte at 8 and a
	/// short spanning 9 and 10, which leaves the short at an odd, unaligned offset.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 11)]
	public struct AircraftControlState {
		[FieldOffset(0)]
		[MarshalAs(UnmanagedType.U1)]
		public bool StartSystem;
		[FieldOffset(1)]
		[MarshalAs(UnmanagedType.U1)]
		public bool SetMainReference;
		[FieldOffset(2)]
		[MarshalAs(UnmanagedType.U1)]
		public bool SetTrimReference_Plus;
		[FieldOffset(3)]
		[MarshalAs(UnmanagedType.U1)]
		public bool SetTrimReference_Min;
		[FieldOffset(4)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Reset_Trim;
		[FieldOffset(5)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Shocking;
		[FieldOffset(6)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Reset_Drive;
		[FieldOffset(7)]
		[MarshalAs(UnmanagedType.U1)]
		public bool AutoPilotOn;
		[FieldOffset(8)]
		public byte resByte;
		[FieldOffset(9)]
		public short resWord;
	}
	[Flags]
	internal enum EventFlags {
		DEFAULT = 0,
		FAST_REPEAT_TIMER = 1,
		SLOW_REPEAT_TIMER = 2,
		/// <summary>
		/// GROUPID_IS_PRIORITY is 16, so bits 4 and 8 have no named member.
		/// </summary>
		GROUPID_IS_PRIORITY = 0b10000
	}
	internal interface IMapBuilder<T0, T1> : global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<T0, T1>>, global::System.Collections.Generic.IReadOnlyDictionary<T0, T1>, global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.KeyValuePair<T0, T1>>, global::System.Collections.IEnumerable {
		IMapBuilder<T0, T1> Snapshot();
		IMapBuilder<T0, T1> Add(T0 p0, T1 p1);
		IMapBuilder<T0, T1> AddRange(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<T0, T1>> p0);
		IMapBuilder<T0, T1> Set(T0 p0, T1 p1);
		IMapBuilder<T0, T1> SetRange(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<T0, T1>> p0);
		IMapBuilder<T0, T1> RemoveRange(global::System.Collections.Generic.IEnumerable<T0> p0);
		IMapBuilder<T0, T1> Remove(T0 p0);
		bool Contains(global::System.Collections.Generic.KeyValuePair<T0, T1> p0);
		bool TryGetKey(T0 p0, out T0 p1);
	}
	/// <summary>
	/// Takes a typed target plus any number of loose object arguments and returns T1; a call with
	/// no extra arguments passes an empty array.
	/// </summary>
	internal delegate T1 InvokeHandler<T0, T1>(T0 target, params global::System.Object[] args);
	[Flags]
	internal enum FontStyleFlags {
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8
	}
	[Flags]
	internal enum SimulationCastFlags {
		/// <summary>
		/// Each member is a distinct single bit from 1 up to 4096, and there is no zero member, so
		/// an empty combination has no name.
		/// </summary>
		INTERIOR_CAST = 1,
		INTERIOR_RECEIVE = 2,
		EXTERIOR_CAST = 4,
		EXTERIOR_RECEIVE = 8,
		SIMOBJECTS_CAST = 0b10000,
		SIMOBJECTS_RECEIVE = 0b100000,
		TERRAIN_CAST = 0b1000000,
		TERRAIN_RECEIVE = 0b10000000,
		VEGETATION_CAST = 0b100000000,
		VEGETATION_RECEIVE = 0b1000000000,
		BUILDINGS_CAST = 0b10000000000,
		BUILDINGS_RECEIVE = 0b100000000000,
		CLOUDS_CAST = 0b1000000000000
	}
	internal enum OverflowPolicy {
		Wait,
		DropNewest,
		DropOldest,
		DropWrite
	}
	internal enum FormattingOption {
		None,
		Indented
	}
	internal enum NavigationAidType {
		VOR,
		ADF,
		Locator,
		ILS
	}
	internal static class ThreadCache {
		/// <summary>
		/// ThreadStatic gives every thread its own copy of this field; with no initializer it
		/// starts null on each thread, so code must check for null and create the dictionary per
		/// thread.
		/// </summary>
		[ThreadStatic]
		internal static global::System.Collections.Generic.Dictionary<Type, object> InstanceCache;
	}
	internal enum NavigationMode {
		NONE,
		OWNNAV,
		VECTORS_ROUTE,
		VECTORS_INTERCEPT_LEFT,
		VECTORS_INTERCEPT_RIGHT
	}
	/// <summary>
	/// Pack = 1 places the seven uints at offsets 0 to 27 and the two longs at 28 and 36 with no
	/// padding, for 44 bytes in total.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct AircraftStateRecord {
		public uint Word1;
		public uint Word2;
		public uint Word3;
		public uint Word4;
		public uint Word5;
		public uint Word6;
		public uint Word7;
		public long Ticks1;
		public long Ticks2;
	}
	internal interface IPropertyAccessor {
		object GetValue(object p0, string p1);
		string FormatValue(object p0, object p1);
		bool IsEqualValue(object p0, object p1);
		void SetValue(object p0, string p1, object p2);
	}
}
