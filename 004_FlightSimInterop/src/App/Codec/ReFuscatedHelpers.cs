/*
 * Declares data shapes only and contains no executable logic: structs whose memory or marshaled
 * layout is fixed through StructLayout, FieldOffset and MarshalAs, enums with explicit numeric
 * values, and interfaces for other code to implement. Each struct's native size follows only from
 * its field order, field sizes and packing. No state is shared between these types, and none of
 * them needs calls in a particular order.
 */
namespace App.Codec
{
	using CyvoTor;
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Xml.Linq;
	/// <summary>
	/// Every field overlays the same 16 bytes, so writing one field changes the bits read through
	/// every other field at an overlapping offset. Which byte sits in the low half of a wider field
	/// depends on the machine's endianness. On a little-endian machine, setting Int0 to 0x01020304
	/// gives Byte0 = 0x04 and Byte3 = 0x01.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct ValueUnion16
	{
		[FieldOffset(0)]
		internal sbyte SByte0;

		[FieldOffset(1)]
		internal sbyte SByte1;

		[FieldOffset(2)]
		internal sbyte SByte2;

		[FieldOffset(3)]
		internal sbyte SByte3;

		[FieldOffset(4)]
		internal sbyte SByte4;

		[FieldOffset(5)]
		internal sbyte SByte5;

		[FieldOffset(6)]
		internal sbyte SByte6;

		[FieldOffset(7)]
		internal sbyte SByte7;

		[FieldOffset(8)]
		internal sbyte SByte8;

		[FieldOffset(9)]
		internal sbyte SByte9;

		[FieldOffset(10)]
		internal sbyte SByte10;

		[FieldOffset(11)]
		internal sbyte SByte11;

		[FieldOffset(12)]
		internal sbyte SByte12;

		[FieldOffset(13)]
		internal sbyte SByte13;

		[FieldOffset(14)]
		internal sbyte SByte14;

		[FieldOffset(15)]
		internal sbyte SByte15;

		[FieldOffset(0)]
		internal byte Byte0;

		[FieldOffset(1)]
		internal byte Byte1;

		[FieldOffset(2)]
		internal byte Byte2;

		[FieldOffset(3)]
		internal byte Byte3;

		[FieldOffset(4)]
		internal byte Byte4;

		[FieldOffset(5)]
		internal byte Byte5;

		[FieldOffset(6)]
		internal byte Byte6;

		[FieldOffset(7)]
		internal byte Byte7;

		[FieldOffset(8)]
		internal byte Byte8;

		[FieldOffset(9)]
		internal byte Byte9;

		[FieldOffset(10)]
		internal byte Byte10;

		[FieldOffset(11)]
		internal byte Byte11;

		[FieldOffset(12)]
		internal byte Byte12;

		[FieldOffset(13)]
		internal byte Byte13;

		[FieldOffset(14)]
		internal byte Byte14;

		[FieldOffset(15)]
		internal byte Byte15;

		/// <summary>
		/// Short0 covers Byte0 and Byte1 and is the low half of Int0, Long0 and Double0. Writing it
		/// leaves bytes 2 to 15 unchanged.
		/// </summary>
		[FieldOffset(0)]
		internal short Short0;

		[FieldOffset(2)]
		internal short Short1;

		[FieldOffset(4)]
		internal short Short2;

		[FieldOffset(6)]
		internal short Short3;

		[FieldOffset(8)]
		internal short Short4;

		[FieldOffset(10)]
		internal short Short5;

		[FieldOffset(12)]
		internal short Short6;

		[FieldOffset(14)]
		internal short Short7;

		[FieldOffset(0)]
		internal ushort UShort0;

		[FieldOffset(2)]
		internal ushort UShort1;

		[FieldOffset(4)]
		internal ushort UShort2;

		[FieldOffset(6)]
		internal ushort UShort3;

		[FieldOffset(8)]
		internal ushort UShort4;

		[FieldOffset(10)]
		internal ushort UShort5;

		[FieldOffset(12)]
		internal ushort UShort6;

		[FieldOffset(14)]
		internal ushort UShort7;

		[FieldOffset(0)]
		internal int Int0;

		[FieldOffset(4)]
		internal int Int1;

		[FieldOffset(8)]
		internal int Int2;

		[FieldOffset(12)]
		internal int Int3;

		[FieldOffset(0)]
		internal uint UInt0;

		[FieldOffset(4)]
		internal uint UInt1;

		[FieldOffset(8)]
		internal uint UInt2;

		[FieldOffset(12)]
		internal uint UInt3;

		/// <summary>
		/// Float0 shares its bits with Int0 and UInt0, so assigning it reinterprets the value
		/// without converting it. Under IEEE 754, Float0 = 1.0f reads back as UInt0 = 0x3F800000.
		/// </summary>
		[FieldOffset(0)]
		internal float Float0;

		[FieldOffset(4)]
		internal float Float1;

		[FieldOffset(8)]
		internal float Float2;

		[FieldOffset(12)]
		internal float Float3;

		[FieldOffset(0)]
		internal long Long0;

		[FieldOffset(8)]
		internal long Long1;

		[FieldOffset(0)]
		internal ulong ULong0;

		[FieldOffset(8)]
		internal ulong ULong1;

		[FieldOffset(0)]
		internal double Double0;

		[FieldOffset(8)]
		internal double Double1;
	}

	internal interface IRefreshable2
	{
		void Refresh();
	}

	internal interface IDateResolver
	{
		DateRecord ResolveDate(DateTime p0);
	}

	/// <summary>
	/// With Pack = 1, Flags follows the last entry directly with no padding. The native size is 55
	/// times the marshaled size of one PackedEntry, plus one byte.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedRecordArray
	{
		/// <summary>
		/// ByValArray stores the 55 entries inline in the struct instead of behind a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
		public PackedEntry[] Entries;

		public byte Flags;
	}

	internal interface IEqualityProvider<in T>
	{
		IEqualityComparer<T> Comparer { get; }
	}

	/// <summary>
	/// Members are bits that can be combined with |. None is zero, so it is the value of an empty
	/// combination.
	/// </summary>
	[Flags]
	internal enum ContentAccess
	{
		None = 0,

		Read = 1,

		ModifyExistingContent = 2,

		/// <summary>
		/// 0x6 is ModifyExistingContent (2) plus the bit 4, which no other member names. It does
		/// not include Read, so a test against Read fails for UpdatedContent.
		/// </summary>
		UpdatedContent = 0x6
	}

	/// <summary>
	/// Each value is a distinct single bit. The enum is not marked Flags, so a value built by
	/// OR-ing members is valid but matches no named member and formats as a plain number.
	/// </summary>
	internal enum DeviceCommand2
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

		LCD = 33554432,

		poExtBusSet = 67108864
	}

	internal interface IDeviceDriver
	{
		string Name { get; }
		string Key { get; }
		string Label { get; }
		IPanelView createImplementor(int instance);
		void loadConfig(XElement element);
		IEnumerable<XElement> createConfig();
		bool updateFromControls();
		System.Windows.Forms.Control[] getControls(int instance);
		GateSelector needGateSelector(HardwareEntry entry);
		bool SupportsElementType(HardwareAddress p0, IOElementType p1);
		bool IsAddressAssigned(HardwareAddress p0);
		string BuildElementLabel(bool p0, int p1, IOElementType p2);
		IEnumerable<PortOption> GetPortOptions(HardwareEntry p0, bool p1, IOElementType p2);
		void ClearBindings();
	}

	internal enum JitKind
	{
		Default,

		LegacyJit,

		RyuJit,

		Llvm
	}

	internal enum DisplayUnit
	{
		None,

		PFDCapt,

		PFDFO,

		NDCapt,

		NDFO,

		EICASNormal,

		EICASCompact,

		SEI,

		SysDisplay,

		EFISCaptOut,

		EFISCaptIn,

		EFISFOOut,

		EFISFOIn,

		EICASEFIS
	}

	internal enum LinkDirection
	{
		Uplink,

		Downlink
	}

	internal interface IStateTarget
	{
		void Initialize();
		void SetState(int p0);
	}

	internal delegate void StatusChangedHandler(object sender, StatusChangedArgs e);

	internal enum MediaRangeKind
	{
		None,

		SubtypeMediaRange,

		AllMediaRange
	}

	internal interface IContentNegotiator : IMediaSource
	{
		void SetSource(IMediaSource p0);
		string NegotiateMediaType(string p0);
	}

	/// <summary>
	/// Uses default sequential layout, with two 8-byte arrays stored inline, for 16 native bytes in
	/// all.
	/// </summary>
	internal struct FixedByteBlocks
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Key;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Salt;
	}

	internal enum LicenseMode
	{
		EvaluationInfo,

		EnterLicense
	}

	internal interface ILicenseHolder : ILicenseInfo, IPayloadReader
	{
		string GetLicenseText(LicenseRequest p0);
	}

	/// <summary>
	/// Byte-backed, so each member is one byte on the wire. Members take the implicit values 0 to 3
	/// in declaration order, and reordering them changes those values.
	/// </summary>
	internal enum SerialMode : byte
	{
		SERIAL_MODE_USB_DUAL_PORT,

		SERIAL_MODE_USB_CHAINED,

		SERIAL_MODE_UART_DETECT_BAUD_RATE,

		SERIAL_MODE_UART_FIXED_BAUD_RATE
	}

	/// <summary>
	/// Values match the Win32 SendMessageTimeout flags and combine with |. SMTO_NORMAL is 0 and
	/// adds nothing to a combination.
	/// </summary>
	[Flags]
	internal enum MessageTimeoutFlags : uint
	{
		SMTO_NORMAL = 0u,

		SMTO_BLOCK = 1u,

		SMTO_ABORTIFHUNG = 2u,

		SMTO_NOTIMEOUTIFNOTHUNG = 8u
	}

	internal interface ITypeConverter
	{
		bool CanConvert(Type p0);
		object ConvertTo(object p0, Type p1);
	}

	/// <summary>
	/// U1 marshals each flag as one byte. The seven flags plus 13 reserved bytes end at offset 20,
	/// which is already 4-aligned, so ErrorCode sits at 20 with no padding, Status at 24, and the
	/// native size is 28 bytes.
	/// </summary>
	internal struct MarshalledFlags
	{
		[MarshalAs(UnmanagedType.U1)]
		public byte IsEnabled;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsVisible;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsSelected;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsActive;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsReadOnly;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsDirty;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsHidden;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
		public byte[] Reserved;

		[MarshalAs(UnmanagedType.I4)]
		public int ErrorCode;

		[MarshalAs(UnmanagedType.I4)]
		public int Status;
	}

	/// <summary>
	/// In default layout the four bytes take offsets 0 to 3, Payload takes 4 to 11, and Length sits
	/// at 12. Kind, Priority and Reserved follow at 16 to 18, and the size rounds up to 20 to keep
	/// the int aligned.
	/// </summary>
	internal struct PacketHeader2
	{
		public byte Major;

		public byte Minor;

		public byte Revision;

		public byte Build;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;

		public int Length;

		public byte Kind;

		public byte Priority;

		public byte Reserved;
	}

	internal enum ConfigSource
	{
		None,

		ToFile,

		ToRegistry,

		FromAssembly
	}

	/// <summary>
	/// All members are byte-sized, so no padding is inserted: 2 + 7 + 10 + 6 gives 25 native bytes,
	/// with Address starting at offset 2.
	/// </summary>
	internal struct FixedRecord
	{
		public byte Channel;

		public byte Sequence;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
		public byte[] Address;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Label;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] Serial;
	}

	internal interface ILogger
	{
		void LogError(string p0, params object[] p1);
		void LogError(Exception p0, string p1, params object[] p2);
		void LogDebug(string p0, params object[] p1);
		void LogInfo(string p0, params object[] p1);
		void LogWarning(string p0, params object[] p1);
		void LogWarning(Exception p0, string p1, params object[] p2);
		void LogFatal(string p0, params object[] p1);
		void LogFatal(Exception p0, string p1, params object[] p2);
		void LogWithContext(LogContext p0, string p1, params object[] p2);
		void LogWithContext(LogContext p0, Exception p1, string p2, params object[] p3);
	}

	internal enum FillStyle
	{
		None,

		Solid,

		Hatch,

		Texture
	}

	internal interface IMessageHandler2
	{
		void Handle(ConverterInput p0);
		void Reset();
	}

	/// <summary>
	/// With Pack = 1, Kind is at 0, Flags at 1, Width at 2, Height at 4, Primary at 6, Secondary at
	/// 12 and Tertiary at 76. Mode then sits at 96 and Trailer at 97, for 98 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct HeaderRecord2
	{
		/// <summary>
		/// The Size attribute reserves 6 bytes, but Value reaches only the first two. The remaining
		/// bytes exist in the layout and have no named field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 6)]
		[System.Runtime.CompilerServices.UnsafeValueType]
		public struct ShortBlock6
		{
			public short Value;
		}

		/// <summary>
		/// The layout reserves 64 bytes, of which only the first 2 are reachable through Value.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 64)]
		[System.Runtime.CompilerServices.UnsafeValueType]
		public struct PaddingBlock64
		{
			public short Value;
		}

		/// <summary>
		/// The layout reserves 20 bytes, with Value covering the first 2.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 20)]
		[System.Runtime.CompilerServices.UnsafeValueType]
		public struct UShortBlock20
		{
			public ushort Value;
		}

		public byte Kind;

		public byte Flags;

		public ushort Width;

		public ushort Height;

		public ShortBlock6 Primary;

		public PaddingBlock64 Secondary;

		public UShortBlock20 Tertiary;

		public byte Mode;

		public byte Trailer;
	}

	internal enum DeviceKind
	{
		USBDevice,

		NetworkDevice
	}

	/// <summary>
	/// The only member, with the explicit value 8. Casting any other integer to this type still
	/// compiles but matches no name.
	/// </summary>
	internal enum FormatVersion
	{
		version = 8
	}
}
