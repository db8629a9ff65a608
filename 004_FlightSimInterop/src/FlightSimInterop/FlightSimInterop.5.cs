/*
 * Declares small internal types for the interop layer: enums that give fixed numbers to simulator,
 * machine and policy states, structs whose fields lay out marshaled memory, and interfaces for
 * logging, type resolution and text handling. None of these types holds behaviour of its own; the
 * structs carry data and the interfaces only state contracts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using log4net.Core;

namespace FlightSimInterop
{
	internal struct RgbTriplet
	{
		public byte Red;

		public byte Green;

		public byte Blue;
	}

	internal interface INamed2
	{
		string Name { get; }
	}

	internal enum SyncState
	{
		None,
		Partial,
		Sync,
		Full,
		Finish
	}

	internal struct ChunkHeader
	{
		public byte Flags;

		/// <summary>
		/// The marshaler stores this array inline as exactly 8 bytes inside the native struct, not
		/// as a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;
	}

	[FormatterType(typeof(DefaultLogEventFormatter))]
	internal interface ILogEventFormatter
	{
		object Format(LoggingEvent loggingEvent);
	}

	/// <summary>
	/// Each With method returns ILogContext, not ILogBuilder, so after one call in a chain only
	/// ILogContext members are reachable.
	/// </summary>
	internal interface ILogBuilder : ILogContext
	{
		ILogContext WithCategory(string category);

		ILogContext WithSource(string source);

		ILogContext WithProperty(string property);

		ILogContext WithTag(string tag);

		ILogContext WithScope(string scope);

		ILogContext WithContext(string first, string second, string third);

		ILogContext WithDetails(string first, string second, string third, string fourth);

		ILogContext WithPair(string first, string second);

		ILogEntry Create(string name);

		ILogEntry Create(string name, string category);

		ILogContext WithValues(string first, string second);

		ILogContext WithValues(string first, string second, string third);
	}

	internal interface IEventSink
	{
		void ActivateOptions();
	}

	internal enum SurfaceType
	{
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
		/// Implicit numbering runs from 0 for CONCRETE to 25 here, so LAST equals the count of real
		/// surface kinds before it.
		/// </summary>
		SIMCONNECT_SURFACE_TYPE_LAST,
		/// <summary>
		/// Numbering jumps here, so UNDEFINED becomes 255; both sentinels still fit in one byte.
		/// </summary>
		SIMCONNECT_SURFACE_TYPE_UNKNOWN = 254,
		SIMCONNECT_SURFACE_TYPE_UNDEFINED
	}

	internal static class BufferLimits
	{
		/// <summary>
		/// A const is copied into each caller at compile time, so changing it requires rebuilding
		/// the code that uses it.
		/// </summary>
		internal const int MaxBufferSize = 128;
	}

	public interface ITypeResolver
	{
		Type ResolveType(string typeName, string assemblyName);

		void SplitTypeName(Type type, out string typeName, out string assemblyName);
	}

	internal enum ViewDistance
	{
		Near,
		Center,
		Far
	}

	internal enum MachineState
	{
		peSTOPPED,
		peINTERNAL,
		peBUFFER,
		peRUNNING,
		/// <summary>
		/// Numbering restarts at each explicit value: JOGGING is 10, so STOPPING is 11; likewise
		/// HOMING is 21 and STOP_EMERGENCY is 101.
		/// </summary>
		peJOGGING = 10,
		peSTOPPING,
		peHOME = 20,
		peHOMING,
		pePROBECOMPLETE = 30,
		pePROBE = 31,
		pePROBEERROR = 32,
		peSTOP_LIMIT = 100,
		peSTOP_EMERGENCY,
		peSTOP_BUFFER_UNDERFLOW,
		peSTOP_NOT_READY = 110
	}

	/// <summary>
	/// With Pack = 1 the three doubles sit back to back, giving a 24-byte native layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3D
	{
		public double X;

		public double Y;

		public double Z;
	}

	internal enum ExistingFileAction
	{
		Throw,
		OverwriteSilently,
		DoNotOverwrite,
		InvokeExtractProgressEvent
	}

	internal enum PatternDeparture
	{
		REMAIN_IN_PATTERN,
		DEPART_STRAIGHT_OUT,
		DEPART_NORTH,
		DEPART_SOUTH,
		DEPART_EAST,
		DEPART_WEST,
		NONE
	}

	internal enum OptionKind
	{
		First,
		Second,
		Third
	}

	internal enum UpdateFrequency
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		SIM_FRAME,
		SECOND
	}

	internal interface IReadyCheck
	{
		bool IsReady();
	}

	internal struct StringTriple
	{
		public string Primary;

		public string Secondary;

		public string Tertiary;
	}

	internal enum OperationResult
	{
		COMPLETED,
		FAILED
	}

	internal interface ISequence<T>
	{
		/// <summary>
		/// A GetEnumerator method is enough for foreach to work by pattern, even though this
		/// interface does not extend IEnumerable&lt;T&gt;.
		/// </summary>
		global::System.Collections.Generic.IEnumerator<T> GetEnumerator();
	}

	internal enum SetOperation
	{
		Replace,
		Intersect,
		Union,
		Xor,
		Exclude,
		Complement
	}

	internal struct BlockRecord
	{
		public ConfigRecord Header;

		/// <summary>
		/// The arrays below are marshaled inline at their SizeConst lengths, so the native size of
		/// this struct depends on these counts.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public ExtendedDeviceConfig[] Entries;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
		public ChannelRecord[] Channels;

		public DeviceConfigBlock Status;

		public TileRecord Mode;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public SlotRecord[] Slots;

		public SummaryRecord Summary;

		public byte Marker1;

		public byte Marker2;

		public byte Marker3;

		public byte Marker4;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] TrailingBytes;
	}

	internal interface ITextProcessor
	{
		void Reset();

		string Format(string text);

		string Sanitize(string text);
	}

	[Flags]
	internal enum Capabilities
	{
		None = 0,
		FlagOne = 1,
		FlagTwo = 2,
		FlagFour = 4,
		FlagEight = 8,
		FlagSixteen = 0x10,
		FlagThirtyTwo = 0x20,
		FlagSixtyFour = 0x40,
		/// <summary>
		/// 0x7F is 127, the sum 1+2+4+8+16+32+64, which is every flag above set at once.
		/// </summary>
		All = 0x7F
	}

	internal enum RefreshPolicy2
	{
		NEVER,
		ONCE,
		VISUAL_FRAME,
		/// <summary>
		/// This matches UpdateFrequency value for value, except that 3 means ON_SET here and
		/// SIM_FRAME there.
		/// </summary>
		ON_SET,
		SECOND
	}
}
