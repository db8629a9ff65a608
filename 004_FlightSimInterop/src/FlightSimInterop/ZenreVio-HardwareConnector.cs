/*
 * Declares shared enums, delegate signatures, interfaces and plain data structs, with no
 * executable logic. Several structs carry layout and MarshalAs attributes, so their field order,
 * array lengths and packing fix the byte image they take when marshaled to or from unmanaged
 * memory. Enums marked [Flags] are meant to be combined by bitwise OR, while the others hold one
 * value at a time. Most enums rely on implicit numbering, so reordering their members changes the
 * numbers they carry.
 */
using System;
using System.Net;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime;
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using Microsoft.Win32.SafeHandles;
using System.Net.Sockets;
using System.Net.Http;
using System.Resources;
using System.Security.Authentication;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Security;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace FlightSimInterop
{
	/// <summary>
	/// Members number 0 through 5 in rising density order, so ordinal comparisons such as level
	/// &gt; NORMAL select the denser settings.
	/// </summary>
	internal enum DensityLevel
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}

	/// <summary>
	/// IntPtr follows the process pointer size, so this signature stays valid in both 32-bit and
	/// 64-bit processes.
	/// </summary>
	internal delegate void TimerWaitCallback(IntPtr lpParameter, int TimerOrWaitFired);

	internal interface IXmlLoadable
	{
		void LoadFromXml(XmlElement element);
	}

	internal enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}

	/// <summary>
	/// None is 0, so a default-initialized ResultStatus reads as None rather than Success.
	/// </summary>
	internal enum ResultStatus
	{
		None,
		Success,
		Overflow,
		Invalid
	}

	public enum StringEscapeMode
	{
		Default,
		EscapeNonAscii,
		EscapeHtml
	}

	internal enum TrafficPattern
	{
		NONE,
		DOWNWIND,
		CROSSWIND,
		SHORT_FINAL,
		FINAL,
		BASE,
		UPWIND
	}

	/// <summary>
	/// With no StructLayout attribute this struct still marshals sequentially with default packing:
	/// Flags 0, Channel 1, Payload 2–9, Mode 10, Priority 11, Timeout 12, Offset 16, Count 20,
	/// Checksum 24, then padding to 28 bytes.
	/// </summary>
	internal struct ControlDataBlock
	{
		public byte Flags;

		public byte Channel;

		/// <summary>
		/// When marshaled, the array length must equal SizeConst (8). An array of any other length
		/// makes the marshaler throw.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;

		public byte Mode;

		public byte Priority;

		public int Timeout;

		public int Offset;

		public int Count;

		public byte Checksum;
	}

	public enum NumericType
	{
		Double,
		Decimal
	}

	/// <summary>
	/// A byte underlying type keeps each value in one byte, 0 through 3.
	/// </summary>
	internal enum SerialMode : byte
	{
		SERIAL_MODE_USB_DUAL_PORT,
		SERIAL_MODE_USB_CHAINED,
		SERIAL_MODE_UART_DETECT_BAUD_RATE,
		SERIAL_MODE_UART_FIXED_BAUD_RATE
	}

	/// <summary>
	/// Edges are shorts limited to −32768..32767, while Width and Height are ints. The sequential
	/// size is 4+4+2×4 = 16 bytes.
	/// </summary>
	internal struct ViewportRect
	{
		public int Width;

		public int Height;

		public short Left;

		public short Top;

		public short Right;

		public short Bottom;
	}

	/// <summary>
	/// The single member converts to the integer 8 through (int)ProtocolInfo.version.
	/// </summary>
	internal enum ProtocolInfo
	{
		version = 8
	}

	internal interface IAttributeProvider
	{
		IList<Attribute> GetAttributes(bool inherit);

		IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}

	internal enum TestStatus
	{
		PENDING,
		PASSED,
		FAILED
	}

	internal enum FillStyle
	{
		None,
		Solid,
		Hatch,
		Texture
	}

	internal interface IItemRegistry
	{
		void Add(RegistryItem item);

		RegistryItem Get(string name);

		void Clear();

		RegistryItem Remove(RegistryItem item);

		RegistryItem Remove(string name);
	}

	internal enum MediaRangeKind
	{
		None,
		SubtypeMediaRange,
		AllMediaRange
	}

	internal enum DeviceTransport
	{
		USBDevice,
		NetworkDevice
	}

	internal struct ValuePair
	{
		public int Primary;

		public int Secondary;
	}

	/// <summary>
	/// Bits combine: a station reporting both localizer and glide slope carries 2|4 = 6. Test
	/// individual bits with &amp; or HasFlag.
	/// </summary>
	[Flags]
	internal enum VorCapabilities
	{
		SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL = 1,
		SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER = 2,
		SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = 4,
		SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME = 8
	}

	/// <summary>
	/// The conversion, range and filter methods return ListSegment instances instead of T
	/// collections. The three FindIndex and FindLastIndex overloads narrow the search by start
	/// index and then by count.
	/// </summary>
	internal interface IRichList<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		ListSegment<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);

		void ForEach(Action<T> action);

		ListSegment<T> GetRange(int index, int count);

		void CopyTo3(T[] array);

		void CopyTo(T[] array, int arrayIndex);

		void CopyTo2(int index, T[] array, int arrayIndex, int count);

		bool Exists(Predicate<T> match);

		T Find(Predicate<T> match);

		ListSegment<T> FindAll(Predicate<T> match);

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

	internal interface IStateFlags
	{
		bool IsEnabled();

		bool IsActive();
	}

	/// <summary>
	/// Marshals to 32 key bytes followed by 8 bytes, 40 in all. Each array must have exactly its
	/// SizeConst length.
	/// </summary>
	internal struct KeyBlob
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] KeyMaterial;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] InitializationVector;
	}

	/// <summary>
	/// Pack = 1 with a single int gives a 4-byte block. The Bool variable is read into this int
	/// field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct AltitudeFreezeSwitch
	{
		[SimVar("IS ALTITUDE FREEZE ON", "Bool")]
		public int Value;
	}

	internal interface IValueResolver
	{
		bool HasKey(string key);

		string Describe(ResourceKey key);
	}

	/// <summary>
	/// The members are the fourteen powers of two from 1 to 8192. Casting and receiving for one
	/// category combine additively, e.g. TERRAIN_CAST|TERRAIN_RECEIVE = 192. CLOUDS and PARTICLES
	/// define only a CAST bit.
	/// </summary>
	[Flags]
	internal enum EntityCastFlags
	{
		INTERIOR_CAST = 1,
		INTERIOR_RECEIVE = 2,
		EXTERIOR_CAST = 4,
		EXTERIOR_RECEIVE = 8,
		SIMOBJECTS_CAST = 16,
		SIMOBJECTS_RECEIVE = 32,
		TERRAIN_CAST = 64,
		TERRAIN_RECEIVE = 128,
		VEGETATION_CAST = 256,
		VEGETATION_RECEIVE = 512,
		BUILDINGS_CAST = 1024,
		BUILDINGS_RECEIVE = 2048,
		CLOUDS_CAST = 4096,
		PARTICLES_CAST = 8192
	}

	internal enum ValueKind
	{
		Unknown,
		Float64,
		Int32,
		String
	}

	internal enum ApproachType
	{
		DOWNWIND,
		BASE,
		STRAIGHT_IN
	}

	internal interface IIndexChecker
	{
		bool IsSupported(int index);
	}

	internal enum RequestTarget
	{
		Unknown,
		Object,
		Client
	}

	internal enum TimeZoneKind
	{
		Unspecified,
		Utc,
		LocalWestOfUtc,
		LocalEastOfUtc
	}

	[Flags]
	internal enum CameraViewMode
	{
		COCKPIT_2D = 1,
		COCKPIT_VIRTUAL = 2,
		ORTHOGONAL = 4
	}

	/// <summary>
	/// Every mutating member returns an IImmutableList&lt;T&gt; rather than void, so callers must
	/// keep the returned list to observe the change.
	/// </summary>
	internal interface IImmutableList<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		IImmutableList<T> Clone();

		int LastIndexOf(T item, int index, int count, IEqualityComparer<T> equalityComparer);

		int IndexOf(T item, int index, int count, IEqualityComparer<T> equalityComparer);

		IImmutableList<T> Add(T value);

		IImmutableList<T> AddRange(IEnumerable<T> items);

		IImmutableList<T> Insert(int index, T element);

		IImmutableList<T> InsertRange(int index, IEnumerable<T> items);

		IImmutableList<T> Remove(T value, IEqualityComparer<T> equalityComparer);

		IImmutableList<T> RemoveAll(Predicate<T> match);

		IImmutableList<T> Except(IEnumerable<T> items, IEqualityComparer<T> equalityComparer);

		IImmutableList<T> RemoveRange(int index, int count);

		IImmutableList<T> RemoveAt(int index);

		IImmutableList<T> SetItem(int index, T value);

		IImmutableList<T> Replace(T oldValue, T newValue, IEqualityComparer<T> equalityComparer);
	}

	internal interface IEqualityProvider<in T>
	{
		IEqualityComparer<T> EqualityComparer { get; }
	}

	/// <summary>
	/// With Pack = 1 the block is 55 consecutive RouteEntry values followed directly by one
	/// checksum byte, with no padding. Entries must hold exactly 55 elements when marshaled.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct RouteBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public RouteEntry[] Entries;

		public byte Checksum;
	}

	internal interface IMessageRelay : IFluentNode
	{
		void Attach(IFluentNode node);

		string Transform(string input);
	}

	internal enum IfElseState
	{
		BEGIN,
		IF,
		ELSE
	}

	internal enum AtcMessageStatus
	{
		SIMCONNECT_ATC_MSG_STATUS_SENT,
		SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
		SIMCONNECT_ATC_MSG_STATUS_REJECTED,
		SIMCONNECT_ATC_MSG_STATUS_RECEIVED
	}

	internal interface IControlStateHolder
	{
		void SetState(ControlState state, bool notify);

		ControlState GetState();
	}

	internal delegate ILogTarget LogSinkFactory(ILogSink2 logger);

	/// <summary>
	/// Each value except GetDeviceData (1) is a single distinct bit, e.g. LcdDisplay = 2^25.
	/// Because the enum lacks [Flags], ToString on an OR-combination prints a number instead of
	/// member names.
	/// </summary>
	internal enum DeviceCommand
	{
		GetDeviceData = 1,
		GetPinConfiguration = 32,
		SetPinConfiguration = 64,
		GetPeripheralConfiguration = 128,
		SetPeripheralConfiguration = 256,
		GetDigitalPinValues = 1024,
		SetDigitalPinValues = 2048,
		GetAnalogPinValues = 32768,
		GetEncoderValues = 65536,
		GetDigitalCounterValues = 131072,
		SetPWMOutputs = 262144,
		SetEncoderValues = 524288,
		GetMatrixKeyboardConfiguration = 1048576,
		SetMatrixKeyboardConfiguration = 2097152,
		GetMatrixKeyboardKeysStatus = 4194304,
		SetMatrixLEDconf = 8388608,
		SetMatrixLEDstat = 16777216,
		LcdDisplay = 33554432,
		poExtBusSet = 67108864
	}

	internal enum ProcessOutcome
	{
		FAILED,
		CRASHED,
		SUCCEEDED
	}

	/// <summary>
	/// Pack = 1 removes all padding, so Weight begins immediately after PrimaryUnit. ByValTStr
	/// gives Name a fixed 32-character buffer: longer strings are truncated on marshaling, and the
	/// last slot holds the terminator.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct SimObjectData
	{
		public Guid Id;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string Name;

		public uint Category;

		public uint Index;

		public MeasureUnit PrimaryUnit;

		public double Weight;

		public uint Sequence;

		public MeasureUnit SecondaryUnit;

		public double Minimum;

		public double Maximum;

		public double Step;

		public double Offset;

		public double Scale;

		public double Threshold;

		public double Limit;

		public GeoPoint StartPoint;

		public GeoPoint EndPoint;

		public double Tolerance;

		public int Flags;

		public int Mask;

		public int Reserved;

		public int Priority;
	}

	/// <summary>
	/// directKeyMapping has no explicit value, so it takes the previous value plus one: 1 + 1 = 2.
	/// That keeps every member on a separate bit.
	/// </summary>
	internal enum KeyMappingFlags
	{
		enableKeyMapping = 1,
		directKeyMapping,
		macroKeyMapping = 4,
		continuousMacroMapping = 8,
		repeatedKeyMapping = 16
	}

	/// <summary>
	/// Sixteen single-byte fields followed by four 24-byte arrays give 16 + 96 = 112 bytes under
	/// Pack = 1. Each array must be exactly 24 long.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ProfileBlock
	{
		public byte Mode;

		public byte Channel;

		public byte Group;

		public byte Slot;

		public byte Level;

		public byte Gain;

		public byte Bias;

		public byte Profile;

		public byte Index;

		public byte Flags;

		public byte Reserved;

		public byte Reserved2;

		public byte Rate;

		public byte Delay;

		public byte Reserved3;

		public byte Tag;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] PrimaryKeys;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] SecondaryKeys;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] TertiaryKeys;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] MacroKeys;
	}

	internal interface IArrayHolder
	{
		Array Items { get; }
	}

	/// <summary>
	/// Codes 0–15 run sequentially, FSUIPC_ERR_WRITE_OVERFLOW is pinned at 999, and the next group
	/// counts up from 65536. FSUIPC_WRITE_OFFSET_NEVER_READ therefore equals 65540.
	/// </summary>
	internal enum FsuipcError
	{
		FSUIPC_ERR_OK,
		FSUIPC_ERR_OPEN,
		FSUIPC_ERR_NOFS,
		FSUIPC_ERR_REGMSG,
		FSUIPC_ERR_ATOM,
		FSUIPC_ERR_MAP,
		FSUIPC_ERR_VIEW,
		FSUIPC_ERR_VERSION,
		FSUIPC_ERR_WRONGFS,
		FSUIPC_ERR_NOTOPEN,
		FSUIPC_ERR_NODATA,
		FSUIPC_ERR_TIMEOUT,
		FSUIPC_ERR_SENDMSG,
		FSUIPC_ERR_DATA,
		FSUIPC_ERR_RUNNING,
		FSUIPC_ERR_SIZE,
		FSUIPC_ERR_WRITE_OVERFLOW = 999,
		FSUIPC_KEY_SLOTS_FULL = 65536,
		FSUIPC_BUTTON_SLOTS_FULL,
		FSUIPC_PARENT_MENU_NOT_FOUND,
		FSUIPC_TYPE_NOT_SUPPORTED,
		FSUIPC_WRITE_OFFSET_NEVER_READ
	}

	internal enum StorageTarget
	{
		None,
		ToFile,
		ToRegistry,
		FromAssembly
	}

	internal interface IValueConverter
	{
		T Resolve<T>(IHttpResponse response);
	}

	/// <summary>
	/// Pack = 1 with two ints gives 8 bytes, the first OBS at offset 0 and the second at offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NavObsSettings
	{
		[SimVar("NAV OBS:1", "Degrees")]
		public int PrimaryObs;

		[SimVar("NAV OBS:2", "Degrees")]
		public int SecondaryObs;
	}

	/// <summary>
	/// Values run implicitly from GetStatus = 0 to ConfigureThreading = 16. Inserting a member
	/// shifts every later value.
	/// </summary>
	internal enum MotionCommand
	{
		GetStatus,
		SetupPulseEngine,
		GetAxisParameters,
		SetAxisParameters,
		SetPosition,
		SetState,
		Move,
		ExternalOutputsGet,
		ExternalOutputsSet,
		FillBuffer,
		ClearBuffer,
		RebootEngine,
		StartHoming,
		StopHoming,
		StartProbing,
		StopProbing,
		ConfigureThreading
	}
}
